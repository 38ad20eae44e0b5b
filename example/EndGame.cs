using UnityEngine;

public static partial class Levels
{
	// The end of the game: the HUD, and the winner and the loser walking to their end spots. Both
	// scripts walk in tiny steps inside one Update, so each character and its spot lie near the
	// origin on one line along x, half a unit apart.
	static void EndGame()
	{
		GameObject view = Make("Main Camera", new Vector3(0, 1, -10));
		Add<Camera>(view);
		Add<AudioListener>(view);

		Add<EndGameHUD>(Make("EndGameHUD", Vector3.zero));

		GameObject winner = Make("Winner", new Vector3(-1, 0, 0));
		Clips(winner, "run", "attack");
		WinnerEndGame winning = Add<WinnerEndGame>(winner);
		winning.endspot = Make("WinnerEndSpot", new Vector3(-0.5f, 0, 0)).transform;
		winning.hit = Sound(winner, "hit");
		winning.slash = Sound(winner, "slash");
		winning.laugh = Sound(winner, "laugh");

		GameObject loser = Make("Loser", new Vector3(1, 0, 0));
		Clips(loser, "die");
		Body(loser, true).useGravity = false;
		Add<LoserEndGame>(loser).endSpot = Make("LoserEndSpot", new Vector3(0.5f, 0, 0)).transform;
	}
}
