/*
 * Checks ten-pin scoring, the tenth frame's bonus balls and the term shown after each ball, using
 * gutter throws that report chosen pins as down.
 */
using System.Linq;
using Xunit;
using static Game;

public class ScoringTests {
	[Fact]
	public void SparesAndStrikesAddTheirBonusBalls() {
		// Frames 7/3, 5 1, X, 3 4, X, X, X, 2 3: the spare adds the next 5 for 15, the first
		// strike adds 3 and 4 for 38, and three strikes in a row give 30 for 75.
		var s = Run(Start(0, 1), Throws(7, 3, 5, 1, 10, 3, 4, 10, 10, 10, 2, 3), "call ball onClickScorecardArrow\nwait 1\nshow");
		Assert.Contains(Card + "Score1: /\n", s[1]);
		Assert.Contains(Card + "Score4: X\n", s[1]);
		Assert.Contains(Card + "Score5: -\n", s[1]);
		foreach (var total in new[] { 15, 21, 38, 45, 75, 97, 112, 117 }.Select((t, i) => $"Total{i}: {t}\n")) Assert.Contains(Card + total, s[1]);
	}

	[Theory]
	[InlineData(17, 10, 3, 4)]
	[InlineData(15, 7, 3, 5)]
	[InlineData(7, 3, 4)]
	[InlineData(30, 10, 10, 10)]
	public void TenthFrameTakesItsBonusBallsThenEndsTheGame(int total, params int[] tenth) {
		// Eighteen zero balls fill nine frames, so only the tenth scores. A strike or spare earns
		// extra balls, while 3 and 4 end the game after two.
		var s = Run(Start(0, 1), Throws(new int[18].Concat(tenth).ToArray()), "wait 1\nshow");
		Assert.StartsWith("GameOver\n", s[1]);
		Assert.Contains($"ScoreText: {total}\n", s[1]);
	}

	[Fact]
	public void TermsShowDoubleTurkeyGutterballAndSpare() {
		// A throw of 3 into the gutter still counts as a gutterball.
		var s = Run(Start(0, 1), string.Join("\nshow\n", Throw(10), Tap + "\n" + Throw(10), Tap + "\n" + Throw(10), Tap + "\n" + Throw(3), Tap + "\n" + Throw(7, 3)), "show");
		Assert.Equal(new[] { "STRIKE!", "DOUBLE!", "TURKEY!", "GUTTERBALL!", "SPARE!" }, s.Skip(1).Select(b => b.Split("TermDisplay: ")[1].Split('\n')[0]));
	}
}
