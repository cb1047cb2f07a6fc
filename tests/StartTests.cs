using Xunit;

public class StartTests {
	[Fact]
	public void StartShowsTheMainMenuAndAnEmptyHighScoreTable() {
		var shown = Game.Run("wait 1", "show", "call ball switchScreen HighScores", "wait 1", "show");
		Assert.StartsWith("screen: MainMenu", shown);
		Assert.Contains("screen: HighScores\n", shown);
		Assert.Contains("Canvas/HighScores/Texts: Player :  -- | Player :  -- | Player :  -- | Player :  -- | Player :  --\n", shown);
	}
}
