using UnityEngine;

public static partial class Levels
{
	// The end of the game: the HUD, and the winner and the loser walking to their end spots after a
	// two-second wait. Both scripts take one tiny step a frame (the winner 0.00082, the loser 0.0081
	// units a second), so each character starts near its spot: about 12 s of walking.
	static void EndGame()
	{
		GameObject view = Make("Main Camera", new Vector3(0, 1, -10));
		Add<Camera>(view);
		Add<AudioListener>(view);

		Add<EndGameHUD>(Make("EndGameHUD", Vector3.zero));

		GameObject winner = Make("Winner", new Vector3(-0.51f, 0, 0));
		Clips(winner, "run", "attack");
		WinnerEndGame winning = Add<WinnerEndGame>(winner);
		winning.endspot = Make("WinnerEndSpot", new Vector3(-0.5f, 0, 0)).transform;
		winning.hit = Sound(winner, "hit");
		winning.slash = Sound(winner, "slash");
		winning.laugh = Sound(winner, "laugh");

		GameObject loser = Make("Loser", new Vector3(0.6f, 0, 0));
		Clips(loser, "die");
		Body(loser, true).useGravity = false;
		Add<LoserEndGame>(loser).endSpot = Make("LoserEndSpot", new Vector3(0.5f, 0, 0)).transform;
	}
}
