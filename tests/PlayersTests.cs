/*
 * Plays games for two or three people sharing the device and for one person against the CPU. The
 * tests check the name fields, whose turn the banner shows, each player's scorecard, the ranked
 * game-over list, draws, the CPU's turns and the ball selection screen. Names types the first
 * names from Ann, Bob and Cy and starts the game, and Banner reads the current turn's name from
 * one shown screen.
 */
using System.Linq;
using Xunit;
using static Game;

public class PlayersTests {
	static string Names(int players) => string.Concat(new[] { "Ann", "Bob", "Cy" }.Take(players).Select((n, i) => $"type Canvas/EnterName/NamePlayer{i + 1} {n}\n")) + "call ball startGame\nwait 1";

	/// <summary>
	/// Takes the text after the turn display's name label up to the end of that line. It fails with
	/// an index error if the screen has no such label.
	/// </summary>
	static string Banner(string shown) => shown.Split("CurTurnDisplay/Name: ")[1].Split('\n')[0];

	[Fact]
	public void PassAndPlayShowsANameFieldEachAndPassesTheTurnAfterEachFrame() {
		// Throws(10, 2, 0) gives Bob a strike and Cy 2 then 0, which hands the turn back to Ann.
		// The name button with index 1 then switches the card to Bob's.
		var s = Run("wait 1\ncall ball setGameMode 0\ncall ball setPlayerCount 3", Go("EnterName"), "show", Names(3), Tap, "show", Throw(3), Tap, Throw(4, 3), Tap, "show",
			Throws(10, 2, 0), "show\ncall ball onClickScorecardArrow\nwait 1\nshow\ncall ball scorecardNamesBtnsOnClick 1\nshow");
		Assert.Contains("NamePlayer3", s[1]);
		Assert.DoesNotContain("NamePlayer4", s[1]);
		Assert.Equal(new[] { "Ann", "Bob", "Ann" }, new[] { s[2], s[3], s[4] }.Select(Banner));
		Assert.Contains(Card + "Score0: 3\nCanvas/InGame/ScorecardParent/Scorecard/Score1: 4\n", s[5]);
		Assert.Contains(Card + "Total0: 7\n", s[5]);
		// A strike puts X in the first box of the frame and leaves its partner as -.
		Assert.Contains(Card + "Score0: X\nCanvas/InGame/ScorecardParent/Scorecard/Score1: -\n", s[6]);
	}

	[Fact]
	public void TenthFrameKeepsTheTurnAndTheBestTotalWinsOrTwoDraw() {
		// The 38 zero balls are nine frames for each player plus Ann's tenth. Bob's tenth-frame
		// strike keeps the turn for his bonus balls of 3 and 4, for 17.
		var s = Run(Start(0, 2, "Ann", "Bob"), Throws(new int[38]), Throws(10), "show", Throws(3, 4), "wait 1\nshow");
		Assert.Equal("Bob", Banner(s[1]));
		Assert.Contains("AllScoresText: Bob :  17 | Ann :  0\nCanvas/GameOver/Panels/PassNPlay/NameText: Bob\n", s[2]);
		s = Run(Start(0, 2, "DevTester", "Bob"), Strikes(24), "wait 1\nshow");
		// Two perfect games of 300 end in a draw.
		Assert.Contains("GameOver\nCanvas/GameOver/Panels/Draw: DRAW!\n", s[1]);
		// three players on the same score each keep their own name in the ranked list
		s = Run(Start(0, 3, "Ann", "Bob", "Cy"), Throws(new int[60]), "wait 1\nshow");
		Assert.Contains("AllScoresText: Ann :  0 | Bob :  0 | Cy :  0\n", s[1]);
	}

	[Fact]
	public void CpuPlaysItsOwnBallsAfterTheScorecardClosesItself() {
		// There is only one name field, because the CPU takes the second place. The scorecard
		// shown after Ann's first ball closes itself within four seconds with no tap.
		var s = Run("wait 1\ncall ball setGameMode 1\ncall ball setPlayerCount 2", Go("EnterName"), "show", Names(1), Tap, Throw(3), "show\nwait 4\nshow", Throw(4, 3),
			"wait 3.5\nshow\ncall ball onClickSelectBall\nwait 1\nshow", "key escape\nwait 18\nshow");
		Assert.Contains("NamePlayer1", s[1]);
		Assert.DoesNotContain("NamePlayer2", s[1]);
		Assert.Contains("NameBtn1/Text: CPU\n", s[2]);
		Assert.Contains("Score0: 3", s[2]);
		Assert.DoesNotContain("Score0", s[3]);
		Assert.Equal("CPU", Banner(s[4]));
		Assert.Contains("BottomBlinkingText: THINKING...\n", s[4]);
		// Choosing a ball during the CPU's turn is refused with a message.
		Assert.Contains("MessageBox/Text: Ball can not be selected when CPU is playing.\n", s[5]);
		// After back and eighteen seconds, the CPU has finished its frame and the turn is Ann's
		// again.
		Assert.Equal("Ann", Banner(s[6]));
	}

	[Fact]
	public void GameAgainstTheCpuShowsTheWinnerOrADraw() {
		// Two gutter balls for Ann, then twenty seconds for the CPU to play its frame.
		string frame = Throw(0) + "\nwait 3\n" + Throw(0) + "\nwait 20\n";
		var s = Run(Start(1, 2, "Ann"), string.Concat(Enumerable.Repeat(frame, 10)), "wait 10\nshow");
		Assert.Contains("NamePlayer1Text: Ann\nCanvas/GameOver/Panels/VsCPU/ScorePlayer1Text: 0\n", s[1]);
		Assert.Contains("WinnerNameText: CPU\n", s[1]);
		// Twelve straight swipes, each followed by a wait for the CPU's turn, end in a draw.
		s = Run(Start(1, 2, "DevTester"), string.Concat(Enumerable.Repeat("down 320 100\nup 320 700\nwait 20\n", 12)), "wait 10\nshow");
		Assert.Contains("GameOver\nCanvas/GameOver/Panels/Draw: DRAW!\n", s[1]);
	}

	[Fact]
	public void BallSelectionOpensByDoubleTapOrButtonAndDressesTheBall() {
		// A double tap on the ball opens selection, and a leftward drag turns the random choice
		// off. The arrow moves to set 2, and OK dresses the ball in that texture. Later, a
		// rightward drag picks a different ball.
		var s = Run(Start(0, 1), "down 320 230\nup 320 230\ndown 320 230\nup 320 230\nwait 1\nshow\ndown 300 500\nmove 200 500\nup 200 500\nshow",
			"call ball onClickBallSelectArrow 1\nwait 1\nshow\ncall ball onClickBallSelectOk\nwait 1", Straight, "show", Tap,
			"call ball onClickSelectBall\nwait 1\ndown 100 500\nmove 200 500\nup 200 500\nshow\ncall ball onClickBallSelectOk\nwait 1\nshow");
		Assert.StartsWith("BallSelect\n", s[1]);
		Assert.Contains("BallSelect/SetTitle: Set 1\nCanvas/BallSelect/RandomToggle: on\n", s[1]);
		Assert.Contains("ball7/group0: texture 7\n", s[1]);
		Assert.Contains("RandomToggle: off\n", s[2]);
		Assert.Contains("ball7/group1: texture 15\nCanvas/BallSelect/OkBtn/Text: OK\nCanvas/BallSelect/SetTitle: Set 2\n", s[3]);
		Assert.Contains("ball/ballMesh: texture 15\n", s[4]);
		Assert.StartsWith("BallSelect\n", s[5]);
		Assert.Contains("ball/ballMesh: texture 8\n", s[6]);
	}
}
