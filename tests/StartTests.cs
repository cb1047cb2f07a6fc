/*
 * Checks that a fresh start opens the main menu and a high-score table of five empty Player
 * entries.
 */
using Xunit;

public class StartTests {
	[Fact]
	public void StartShowsTheMainMenuAndAnEmptyHighScoreTable() {
		var shown = Game.Run("wait 1", "show", Game.Go("HighScores"), "show");
		Assert.StartsWith("MainMenu\n", shown[1]);
		Assert.StartsWith("HighScores\n", shown[2]);
		Assert.Contains("Canvas/HighScores/Texts: Player :  -- | Player :  -- | Player :  -- | Player :  -- | Player :  --\n", shown[2]);
	}
}
