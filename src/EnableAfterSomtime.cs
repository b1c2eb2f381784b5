/*
 * Activates every direct child of this object once, when Start runs, looping over childCount so
 * only the children present at that moment are switched on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableAfterSomtime : MonoBehaviour
{
    public float TimeTowait;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    IEnumerator waitToEnable()
    {
        yield return new WaitForSeconds(2);
    }
}
