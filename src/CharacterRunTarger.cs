using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// Trigger at an escape point named after its character. When that character enters it tagged
/// "Enemybody", the level fails as an escape.
/// </summary>
public class CharacterRunTarger : MonoBehaviour
{
    Transform playerShooter;
    private GameResult gameResult;

    /// <summary>
    /// Waits 2 seconds so the player can be spawned before it is looked up by name. gameResult
    /// stays null until then.
    /// </summary>
    IEnumerator WaitToEnble()
    {
        yield return new WaitForSeconds(2f);
        playerShooter = GameObject.Find("Player(Clone)").transform;
        gameResult = playerShooter.GetChild(0).Find("GunAndHands").GetComponent<GameResult>();
    }
    void Start()
    {
        StartCoroutine(WaitToEnble());
    }

    private void OnTriggerEnter(Collider other)
    {
        string objName = other.gameObject.name;
        string gameName = gameObject.name;
        bool isBelongTo = gameName.Contains(objName);
        if (isBelongTo)
        {
            if (other.gameObject.tag == "Enemybody")
            {
                StartCoroutine(gameResult.LevelFailed_EnemyAbsconded());
            }
            // The collider is disabled after its own character enters, the one whose name is in
            // this object's name, so this trigger can raise the failure at most once.
            gameObject.GetComponent<SphereCollider>().enabled = false;
        }
    }
}
