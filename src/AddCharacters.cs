/*
 * Clones every prefab in charc as a child of this object and copies onto it the position and
 * rotation of the child marker with the same index.
 */
using UnityEngine;

public class AddCharacters : MonoBehaviour {
	public GameObject[] charc;

	// Use this for initialization
	void Start () {
		SetCharactersAtMarkers ();
	}

	void SetCharactersAtMarkers(){
		for (int i = 0; i < charc.Length; i++) {
			GameObject cloned = Instantiate (charc [i], this.gameObject.transform);
			Transform marker = this.gameObject.transform.GetChild(i);
			cloned.transform.position = marker.position;
			cloned.transform.rotation = marker.rotation;
		}
	}
}
