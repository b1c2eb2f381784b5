/*
 * Turns this object by a one-finger drag. It records the angles when the touch begins, offsets
 * them by the drag distance scaled to the screen, clamps them to the LevelSetup limits and eases
 * toward the result. Moves made in the lower-left area are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Touch_ScreenMove : MonoBehaviour {
	static public Vector3 firstpoint;
	static public Vector3 secondpoint;
	float xAngle;
	float yAngle;
	float xAngTemp;
	float yAngTemp;
	LevelSetup levelSetupScript;
	Rect ignoredArea;
	// Use this for initialization
	void Start(){
		xAngle = 0.0f;
		yAngle = 0.0f;
		transform.rotation = Quaternion.Euler (yAngle, xAngle, 0.0f);
		levelSetupScript = GameObject.Find ("Scripts").GetComponent<LevelSetup>();
		// Screen and touch coordinates start at the bottom-left corner, so this covers the left
		// quarter of the width and the lower half of the height.
		ignoredArea = new Rect (0, 0, Screen.width/4, Screen.height/2);
	}
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				firstpoint = Input.GetTouch (0).position;
				xAngTemp = xAngle;
				yAngTemp = yAngle;
			}
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				secondpoint = Input.GetTouch (0).position;
				if (ignoredArea.Contains(Input.touches[0].position)){
					return;
				}
				// A drag across the full width adds 180° of yaw, so dragging half the width to the
				// right gives +90° from the starting angle.
				xAngle = xAngTemp + (secondpoint.x - firstpoint.x) * 180.0f / Screen.width;
				yAngle = Mathf.Clamp(yAngTemp - (secondpoint.y - firstpoint.y) * 90.0f / Screen.height,levelSetupScript.minUpdRotationLimit,levelSetupScript.maxUpdRotationLimit);
				xAngle = Mathf.Clamp (xAngle, levelSetupScript.minSideRotationLimit, levelSetupScript.maxSideRotationLimit);
				// Each frame covers only part of the gap to the target, so the view keeps turning
				// only while the finger keeps moving.
				transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (yAngle, xAngle, 0.0f),Time.smoothDeltaTime*4.0f);
			}
	}
	}
	void OnGUI(){
	}
}
