/*
 * Plays single throws through touch commands and checks the help that opens the first game,
 * aiming, spin, hooks, pin counting, and a perfect game with its high scores and stats. Lines
 * naming FrontN list the pins still standing.
 */
using System.Linq;
using Xunit;
using static Game;

public class ThrowTests {
	[Fact]
	public void HelpComesFirstAndATapClosesIt() {
		var s = Run("wait 1", Go("ModeSelect"), "call ball setGameMode 0\ncall ball setPlayerCount 1", Go("EnterName"), "type Canvas/EnterName/NamePlayer1 Ann\ncall ball startGame\nwait 1\nshow", Tap, "show");
		Assert.StartsWith("Help\n", s[1]);
		Assert.StartsWith("InGame\n", s[2]);
		Assert.Contains("NameBtn0/Text: Ann\n", s[2]);
	}

	[Fact]
	public void AimingDragMovesTheBallBeforeTheThrow() {
		// Dragging sideways without an upward swipe only aims, moving the ball right. The straight
		// throw from there knocks Front9 but leaves Front0.
		var s = Run(Start(0, 1), "down 320 100", string.Join("\n", Enumerable.Range(1, 8).Select(i => $"move {320 + i * 50} 100")), "up 720 100\nshow", Straight, "show", Tap, "down 320 100\nup 640 700\nwait 5\nshow");
		Assert.Contains("Front9", s[1]);
		Assert.Contains("Front0", s[2]);
		Assert.DoesNotContain("Front9", s[2]);
		// a ball off centre that reaches the pins is no gutterball; one straight into the gutter is
		Assert.DoesNotContain("GUTTERBALL", s[2]);
		Assert.Contains("TermDisplay: GUTTERBALL!", s[3]);
	}

	[Fact]
	public void SpinAfterThrowDragSteersTheRollingBall() {
		// A drag while the ball rolls steers it right into the gutter for zero pins.
		var s = Run(Start(0, 1), "down 320 100\nup 320 700\ndown 320 500", string.Join("\n", Enumerable.Range(1, 15).Select(i => $"move {320 + i * 50} 500")), "up 1000 500\nwait 5\nshow");
		Assert.Contains(Card + "Score0: 0\n", s[1]);
		Assert.Contains("TermDisplay: GUTTERBALL!", s[1]);
	}

	[Fact]
	public void HookDrawnInTheSwipeSpinsTheBall() {
		// With the spin toggle off, the swipe bends out to the left edge, which hooks the ball
		// into the gutter.
		var s = Run(Start(0, 1), "call ball setSpinToggleOption false\ndown 320 100\nmove 0 200\nup 320 700\nwait 5\nshow");
		Assert.Contains(Card + "Score0: 0\n", s[1]);
		Assert.Contains("TermDisplay: GUTTERBALL!", s[1]);
	}

	[Fact]
	public void FallenPinsAreCountedScoredAndClearedForTheSecondBall() {
		// Half a second in, Front0 is already down but nothing is scored yet. Once the ball is
		// done, the card shows 8, with Front3 and Front5 standing. The second ball scores 0, and
		// Front0 stands again in the last show.
		var s = Run(Start(0, 1), "down 320 100\nup 320 700\nwait 0.5\nshow\nwait 4.5\ndown 320 700\nup 320 700\nwait 1\nshow", Tap, "show\ncall ball onClickScorecardArrow\nwait 1\nshow", Tap, Straight, "show");
		Assert.DoesNotContain("Front0", s[1]);
		Assert.DoesNotContain("Score0", s[1]);
		Assert.Contains(Card + "Score0: 8\n", s[2]);
		// Picks the pin name out of each line that mentions a front pin.
		Assert.Equal(new[] { "Front3", "Front5" }, s[2].Split('\n').Where(l => l.Contains("Front")).Select(l => l.Substring(12, 6)));
		Assert.DoesNotContain("Score0", s[3]);
		Assert.Contains(Card + "Score0: 8\n", s[4]);
		Assert.Contains(Card + "Score1: 0\n", s[5]);
		Assert.Contains(Card + "Total0: 8\n", s[5]);
		Assert.Contains("Front0", s[5]);
	}

	[Fact]
	public void PerfectGameEndsWithTheScoreHighScoresAndStats() {
		// Twelve strikes make a perfect game, and the same game is played twice.
		string game = Strikes(12) + "wait 1\nshow";
		var s = Run(Start(0, 1, "DevTester"), game, "call ball startGame\nwait 1", game, Go("HighScores"), "show", Go("Stats"), "show");
		Assert.StartsWith("GameOver\n", s[1]);
		Assert.Contains("SinglePlayer/ScoreText: 300\n", s[1]);
		Assert.Contains("NewBestScore", s[1]);
		Assert.Contains("PerfectScore", s[1]);
		// The second 300 only equals the best score, so no new best is shown.
		Assert.DoesNotContain("NewBestScore", s[2]);
		Assert.Contains("PerfectScore", s[2]);
		Assert.Contains("Texts: DevTester :  300 | DevTester :  300 | Player :  --", s[3]);
		// The stats cover both games: 24 throws, all strikes, and an average of 600 over 2.
		Assert.Contains("Texts: Games Played :  2 | Average Score :  300 | Best Score :  300 | Total Throws :  24 | Strikes :  24 | Spares :  0\n", s[4]);
	}
}
