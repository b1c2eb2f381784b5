/// <summary>
/// PlayerPrefs keys, store ids and the weapon picked for the next level.
/// </summary>
public class PPs {
	public const string PPAUDIO_TOGGLE = "PPAUDIO_TOGGLE";
	public const string PPCURR_LEVEL = "PPCURR_LEVEL";
	public const string PPMAX_LEVEL = "PPMAX_LEVEL";
	public const string PPUNLOCK_WP_RIFLE1 = "PPUNLOCK_WP_RIFLE1";
	public const string PPUNLOCK_WP_RIFLE2 = "PPUNLOCK_WP_RIFLE2";
	public const string ppsCurrLanguage = "ppsCurrLanguage";
	public const string BNDLID = "com.samplestudio.snipergunshooter";
	// Level n is the scene at build index n.
	public const int TOTAL_LEVEL = 4;
	public static int sttcSelectedWaeponNumber;
}
