using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On "SharedObj" in a level it puts the player and the level canvases in place. On the levels panel it
/// reads the saved progress and starts the level that is clicked.
/// </summary>
public class GameLoader : MonoBehaviour {
	public static int CurretnLevel = 1;
	public static int MaxLevel = 1;
	public GameObject player, canvasInput, canvasLevelResult;
	public Button[] btnLevels;

	void Awake () {
		if (player) {
			Instantiate (player, transform);
			Instantiate (canvasInput, transform);
			Instantiate (canvasLevelResult, transform);
			return;
		}
		CurretnLevel = PlayerPrefs.GetInt (PPs.PPCURR_LEVEL, 1);
		MaxLevel = PlayerPrefs.GetInt (PPs.PPMAX_LEVEL, 1);
		// Button i starts level i + 1; levels above the highest unlocked can't be started.
		for (int i = 0; i < btnLevels.Length; i++) {
			btnLevels [i].interactable = i < MaxLevel;
		}
	}

	public void OnClickLevel (int level) {
		CurretnLevel = level;
		Application.LoadLevel (level);
	}
}
