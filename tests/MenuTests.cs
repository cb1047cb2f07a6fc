/*
 * Drives the menus through key, call, type and show commands and checks the results: the screens
 * each command leads to, settings written to a preferences file, high-score and lifetime-stat
 * tables seeded from a temporary preferences file, message boxes, music and the link calls. Each
 * test reads the output split at every show, so s[1] is the first screen shown, and Screens keeps
 * only the first line of each, the screen name.
 */
using System.IO;
using System.Linq;
using Xunit;
using static Game;

public class MenuTests {
	/// <summary>
	/// Presses and releases the back key and then shows the result, so each use adds one entry to
	/// the output.
	/// </summary>
	const string Back = "key escape\nwait 1\nshow";
	/// <summary>
	/// Nine presses change nothing. The tenth opens the CHEAT ENABLED message, and the closing Back
	/// returns to the main menu, so this adds three shows: MainMenu, MessageBox, MainMenu.
	/// </summary>
	const string Cheat = "call ball onClickCheatBtn\ncall ball onClickCheatBtn\ncall ball onClickCheatBtn\ncall ball onClickCheatBtn\ncall ball onClickCheatBtn\n"
		+ "call ball onClickCheatBtn\ncall ball onClickCheatBtn\ncall ball onClickCheatBtn\ncall ball onClickCheatBtn\nwait 1\nshow\ncall ball onClickCheatBtn\nwait 1\nshow\n" + Back;

	/// <summary>
	/// Writes the lines into a new temporary file in the tab-separated kind, key, value form that
	/// the start loads, so a run can begin with saved values. With no lines the file is empty.
	/// </summary>
	static string Prefs(params string[] lines) {
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, lines);
		return file;
	}

	[Fact]
	public void BackKeyLeadsBackThroughTheMenus() {
		// Back from name entry goes to mode selection with two players but straight to the main
		// menu with one. Every other menu returns to the main menu, and back on the main menu asks
		// to close the game, which is the tenth show.
		var s = Run("wait 1", Go("ModeSelect"), "show", Back, Go("ModeSelect"), "call ball setGameMode 0\ncall ball setPlayerCount 2", Go("EnterName"), "show", Back,
			"call ball setPlayerCount 1", Go("EnterName"), Back, Go("About"), Back, Go("HighScores"), Back, Go("Stats"), Back, Go("Settings"), Back, Back);
		Assert.Equal(new[] { "ModeSelect", "MainMenu", "EnterName", "ModeSelect", "MainMenu", "MainMenu", "MainMenu", "MainMenu", "MainMenu", "MessageBox" }, Screens(s));
		Assert.Contains("Text: Are you sure you want to close the game?\n", s[10]);
	}

	[Fact]
	public void BlankNameAsksForTheNamesAndOkReturns() {
		// The name field is typed with no text, so starting asks for the names, and back closes
		// that message and leaves the name screen open.
		var s = Run("wait 1\ncall ball setPlayerCount 1", Go("EnterName"), "type Canvas/EnterName/NamePlayer1\ncall ball startGame\nwait 1\nshow", Back);
		Assert.Equal(new[] { "MessageBox", "EnterName" }, Screens(s));
		Assert.Contains("MessageBox/Text: PLEASE ENTER THE PLAYER NAMES.\nCanvas/MessageBox/OkBtn/Text: OK\n", s[1]);
	}

	[Fact]
	public void PauseResumesAndOpensHelp() {
		// Start's own tap closes the help, so the first Back pauses the game and the second
		// resumes it. Help opened from the pause screen closes with a tap back into the game.
		var s = Run(Start(0, 1), Back, Back, Throw(3), "key escape\nwait 1\ncall ball onClickHelp\nwait 1\nshow", Tap, "show");
		Assert.Equal(new[] { "Pause", "InGame", "Help", "InGame" }, Screens(s));
	}

	[Fact]
	public void SettingsAreSavedOnBackAndLoadedAtTheNextStart() {
		string prefs = Prefs();
		// In the first run, four settings are changed and the settings screen is left with back,
		// which writes them to the file.
		RunWithPrefs(prefs, "wait 1", Go("Settings"), "call ball setSpinToggleOption false\ncall ball onSoundEnabledToggle false",
			"call ball onSoundCheersEnabledToggle false\ncall ball onMusicSliderValueChange 0.2", Back);
		// In the second run, settings are opened from the pause screen, so they show the loaded
		// values, and back returns to Pause rather than the main menu.
		var s = RunWithPrefs(prefs, Start(0, 1), "key escape\nwait 1", Go("Settings"), "show", Back);
		Assert.Contains("SpinToggle1: off\nCanvas/Settings/SpinToggle2: on\n", s[1]);
		Assert.Contains("music: track1, volume 0.15\n", s[1]);
		Assert.StartsWith("Pause\n", s[2]);
		// Switched-off sounds are stored as int 0.
		Assert.Contains("int\tsoundEnabled\t0", File.ReadAllText(prefs));
		Assert.Contains("int\tsoundCheersEnabled\t0", File.ReadAllText(prefs));
	}

	[Fact]
	public void RestartFromPauseStartsANewGameOnYesOnly() {
		// Back on the first restart question returns to Pause, which is the first show. Yes on the
		// second question starts a fresh game, so the reopened scorecard has no score until the
		// two-pin throw.
		var s = Run(Start(0, 1), Throw(3), Tap, "key escape\nwait 1\ncall ball askRestartGame\nwait 1", Back, "call ball askRestartGame\nwait 1",
			"call ball messageBoxOnYes\nwait 1.5\ncall ball onClickScorecardArrow\nwait 1\nshow", Tap, Throw(2), "show");
		Assert.Equal(new[] { "Pause", "InGame", "InGame" }, Screens(s));
		Assert.DoesNotContain("Score0", s[2]);
		Assert.Contains(Card + "Score0: 2\n", s[3]);
	}

	[Fact]
	public void QuittingFromPauseOrGameOverShowsTheRateMessage() {
		// After quitting, the main menu carries the rate message. disableMessage hides it, but it
		// appears again on the main menu after the game over. With the cheat on, one frame of 3
		// then 4 ends the single-player game.
		var s = Run(Start(0, 1), "key escape\nwait 1\ncall ball askQuitGame\nwait 1\ncall ball messageBoxOnYes\nwait 1.5\nshow",
			"call Canvas/RateGameMsg disableMessage\nshow", Cheat, Start(0, 1), Throw(3), Tap, Throw(4, 3), "wait 1\nshow", Back);
		Assert.Contains("RateGameMsg/Text", s[1]);
		Assert.DoesNotContain("RateGameMsg", s[2]);
		Assert.Equal(new[] { "MainMenu", "MainMenu", "MainMenu", "MessageBox", "MainMenu", "GameOver", "MainMenu" }, Screens(s));
		Assert.Contains("RateGameMsg/Text", s[7]);
	}

	[Fact]
	public void TenCheatPressesEndAGameOnceEveryPlayerHasAFrame() {
		// Cheat on, two players: player one throws 3 then 4 (pins 3 to 6), and player two throws 2
		// then 5 (pins 2 to 6). The game ends once both have a frame.
		var s = Run("wait 1", Cheat, Start(0, 2), Throw(3), Tap, Throw(4, 3), Tap, Throw(2), Tap, Throw(5, 2), "wait 1\nshow");
		Assert.Equal(new[] { "MainMenu", "MessageBox", "MainMenu", "GameOver" }, Screens(s));
		Assert.Contains("MessageBox/Text: CHEAT ENABLED!\n", s[2]);
	}

	[Fact]
	public void CloseGameEndsTheProgramOnYes() {
		// Yes ends the program, so the last show prints nothing. The output then holds only the
		// text before the first screen and the message box.
		var s = Run("wait 1", Back, "call ball messageBoxOnYes\nwait 1\nshow");
		Assert.Equal(2, s.Length);
		Assert.Contains("CancelBtn/Text: CANCEL\nCanvas/MessageBox/YesBtn/Text: YES\n", s[1]);
	}

	[Fact]
	public void HighScoresKeepTheFiveBestNewAboveEqualAndNoZero() {
		// Four saved scores, 300, 150, 150 and 100, leave the fifth place empty.
		string prefs = Prefs("int\thighscoresVal0\t300", "string\thighscoresName0\tOld", "int\thighscoresVal1\t150", "string\thighscoresName1\tB",
			"int\thighscoresVal2\t150", "string\thighscoresName2\tC", "int\thighscoresVal3\t100", "string\thighscoresName3\tD");
		// Twenty gutter throws with no pins make a game of zero, which must not enter the table.
		string zero = string.Concat(Enumerable.Repeat(Throw(0) + "\n" + Tap + "\n", 20));
		// Calling startGame again after the first perfect game plays a second one under the same
		// name.
		var s = RunWithPrefs(prefs, Start(0, 1), zero, Back, Go("HighScores"), "show", Back, Go("ModeSelect"), Go("EnterName"),
			"type Canvas/EnterName/NamePlayer1 DevTester\ncall ball startGame\nwait 1", Strikes(12), "call ball startGame\nwait 1", Strikes(12), Back, Go("HighScores"), "show");
		Assert.Contains("Texts: Old :  300 | B :  150 | C :  150 | D :  100 | Player :  --\n", s[2]);
		// Both new 300s rank above the older 300, and D's 100 drops out of the five places.
		Assert.Contains("Texts: DevTester :  300 | DevTester :  300 | Old :  300 | B :  150 | C :  150\n", s[5]);
	}

	[Fact]
	public void StatsShowTheLifetimeStatsAndResetOnYesOnly() {
		// The average score is derived: a total of 400 over 4 games gives 100.
		string prefs = Prefs("int\ttotalGamesPlayed\t4", "int\ttotalScore\t400", "int\tbestScore\t150", "int\ttotalThrowsVal\t80", "int\ttotalStrikesVal\t10", "int\ttotalSparesVal\t20");
		// The reset question is declined with back (second show) and then accepted with yes (third
		// show).
		var s = RunWithPrefs(prefs, "wait 1", Go("Stats"), "show\ncall ball askResetStats\nwait 1", Back, "call ball askResetStats\nwait 1\ncall ball messageBoxOnYes\nwait 1.5\nshow");
		string before = "Texts: Games Played :  4 | Average Score :  100 | Best Score :  150 | Total Throws :  80 | Strikes :  10 | Spares :  20\n";
		Assert.Contains(before, s[1]);
		Assert.Contains(before, s[2]);
		// With no games played, the average shows - - instead of a number.
		Assert.Contains("Texts: Games Played :  0 | Average Score :  - - | Best Score :  0 | Total Throws :  0 | Strikes :  0 | Spares :  0\n", s[3]);
	}

	[Fact]
	public void LinksOpenTheirAddresses() {
		// Each link call prints "open URL" and its address before any screen is shown, so all five
		// lines land in s[0].
		var s = Run("wait 1\ncall ball goToTorvevanGamesSite\ncall ball goToFacebook\ncall ball goToTwitter\ncall ball goToYouTube\ncall ball onClickBuyAdFreeGame");
		Assert.Equal("open URL http://www.bowling-studio.example/\nopen URL fb://page/000000000000\nopen URL http://twitter.com/examplebowlingstudio\n"
			+ "open URL http://www.youtube.com/examplebowlingstudio\nopen URL market://details?id=com.example.BowlingGame3D\n", s[0]);
	}

	[Fact]
	public void MusicPlaysAtLaunchFollowsTheSliderAndMarksTheEnd() {
		// The three cheat shows sit between the slider change and the game start, and the filter
		// below skips them.
		var s = Run("wait 1\nshow\ncall ball onMusicSliderValueChange 0.4\nshow", Cheat, Start(0, 1), "show", Throw(3), Tap, Throw(4, 3), "wait 1\nshow", Back);
		// The expected music, in order: at launch, after the slider moves to 0.4, in game, at game
		// over (stopped, with the completion cue) and back on the main menu with the second track.
		Assert.Equal(new[] { "track1, volume 0.55", "track1, volume 0.4", "track1, volume 0.3", "stopped, gameCompleteMusic, volume 0.4", "track2, volume 0.4" },
			s.Skip(1).Where((b, i) => i < 2 || i > 4).Select(b => b.Split("music: ")[1].Split('\n')[0]));
	}

	[Fact]
	public void BackKeyClosesTheMoreGamesPromoThenAsksToCloseTheGame() {
		// The promo command opens the more-games promo. The first back only closes it, and the
		// second asks to close the game.
		var s = Run("wait 1\npromo\nwait 1", Back, Back);
		Assert.Equal(new[] { "MainMenu", "MessageBox" }, Screens(s));
	}
}
