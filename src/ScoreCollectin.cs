/// <summary>
/// Kills of the level being played; PlayerTendency sets it to 0 when a level starts.
/// </summary>
public class ScoreCollectin {
	public static int score;
}
