/*
 * Fills this object's Text with the localized string for key, fetched from DND_LanguageManager
 * after a short coroutine delay rather than directly in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssignLang : MonoBehaviour {

    public string key;
    private Text text1;              // Text Component

    // Start is called before the first frame update
    private void Start () {

        StartCoroutine (WaitThenAssign ());
    }

    private IEnumerator WaitThenAssign () {
        // Even a zero-second wait resumes on a later frame, not within Start.
        yield return new WaitForSeconds (0);
        text1 = this.GetComponent<Text>();
        text1.text = DND_LanguageManager.instance.GetLocalizationValue (key);
    }

}
