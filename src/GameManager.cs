/*
 * Keeps a single GameManager alive across scene loads and holds the more-apps server strings and
 * the ad unit ids.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    public static GameManager gameManagerInstance;

    ////////////////////////////// MoreApp /////////
    public static string SERVERLINK = "http://lormera.example/More%20Apps/";
    /// <summary>
    /// Built once when the class is initialized; assigning SERVERLINK later leaves this link
    /// unchanged.
    /// </summary>
    public static string MOREAPPSLINK = SERVERLINK + "json.php?";
    public static string MOREAPPS_CATAGNAME = "categoryName";
    public static string MOREAPPS_GAMENAME = "Top Games ACC";
    /////////////////////MOREAPP/////////

    public string ACC4GAME = "Sample+Studio+Games";
    public string GAMENAME = "Sniper Gun Shooter(ZS)";


    public string ANDR_ADMB_INTERSTT = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    public string ANDR_ADMB_REWARDEDVID = "YOUR_ADMOB_REWARDED_VIDEO_UNIT_ID";
    public string ANDR_ADMB_BANNER = "YOUR_ADMOB_BANNER_UNIT_ID";
    public string ANDR_ADMB_NATIVE = "YOUR_ADMOB_NATIVE_UNIT_ID";
    private void Awake()
    {
        // The first instance becomes the static one; any later copy destroys its own game object.
        if (!gameManagerInstance)
        {
            gameManagerInstance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
}

    private void OnApplicationQuit()
    {
        gameManagerInstance = null;
    }
}
