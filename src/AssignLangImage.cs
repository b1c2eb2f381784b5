/*
 * After a 0.2-second delay, swaps this object's Image sprite for the entry of imgs whose index
 * equals the language index saved in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssignLangImage : MonoBehaviour {

    public Sprite[] imgs;
    // Start is called before the first frame update
    private void Start () {

        StartCoroutine (WaitThenAssign ());
    }

    private IEnumerator WaitThenAssign () {
        yield return new WaitForSeconds (.2f);
        // If the saved index has no matching entry in imgs, the sprite stays unchanged.
        for (int i = 0; i < imgs.Length; i++) {
            if (PlayerPrefs.GetInt (PPs.ppsCurrLanguage) == i)
                this.gameObject.GetComponent<Image>().sprite = imgs[i];
        }
    }

}
