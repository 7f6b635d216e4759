// Stand-in for Game Center, the iPhone sign-in and score service, which is not rebuilt: it keeps
// the score it was given and prints it.
public static class GameCenter {
	public static float score;

	public static void ReportScore(float score) {
		GameCenter.score = score;
		UnityEngine.Debug.Log("Game Center score " + score);
	}
}
