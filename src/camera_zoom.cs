/*
 * Each late frame eases the camera's field of view toward the zoom slider value, and that value
 * sets the gun animator's zoom triggers and shows or hides the crosshair.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class camera_zoom : MonoBehaviour
{
    GameObject CrossHairUI;
    public Transform GunTrans;
    Slider sliderZoom;
    public Animator anim;
    int zoom = 15;
    float smooth = 3.5f;

    void Start()
    {
        sliderZoom = GameObject.Find("CanvasInput(Clone)").transform.GetChild(0).Find("ZoomCameraSlider").gameObject.GetComponent<Slider>();
        // Overwrites any Inspector value with the GunAndHands child.
        GunTrans = gameObject.transform.Find("GunAndHands");
        CrossHairUI = GameObject.Find("CanvasInput(Clone)").transform.GetChild(0).Find("CrossHearM").gameObject;
    }

    void LateUpdate()
    {
         // Closes 3.5 × deltaTime of the gap each frame: at 60 fps that is about 5.8%, so most of
         // a jump from 60 to 15 is covered within a second.
         GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, sliderZoom.value, Time.deltaTime * smooth);
        if (sliderZoom.value < 10)
        {
            anim.SetTrigger("ZoomIn");
        }
        // At 20 or less it zooms in and shows the crosshair, and above 20 it zooms out; the
        // triggers are set every frame.
        if (sliderZoom.value <= 20)
        {
            anim.SetTrigger("ZoomIn");
            CrossHairUI.SetActive(true);
        }
        else
        {
            anim.SetTrigger("ZoomOut");
            CrossHairUI.SetActive(false);
        }
    }
}
