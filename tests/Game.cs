using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// runs the start in its own process on the commands, and returns what each show printed: [0] is
// what came before the first show, [1] the first screen, and so on
public static class Game {
	public const string Card = "Canvas/InGame/ScorecardParent/Scorecard/";
	public const string Tap = "down 320 400\nup 320 400\nwait 1";
	// a swipe up from the middle at full force, and the wait until it is scored
	public const string Straight = "down 320 100\nup 320 700\nwait 5";

	// from the main menu into a game; the help screen that comes first is closed by a tap
	public static string Start(int mode, int players, params string[] names) =>
		$"wait 1\ncall ball setGameMode {mode}\ncall ball setPlayerCount {players}\n{Go("EnterName")}\n"
		+ string.Concat(names.Select((name, i) => $"type Canvas/EnterName/NamePlayer{i + 1} {name}\n")) + "call ball startGame\nwait 1\n" + Tap;

	// a throw into the gutter, scored with these pins reported down by their fall triggers
	public static string Throw(int count, int first = 0) =>
		"down 320 100\nup 640 700\n" + string.Concat(Enumerable.Range(first, count).Select(p => $"call ball fallTriggerOnExit {p}\n")) + "wait 5";

	// straight throws, each followed by a tap that closes the scorecard
	public static string Strikes(int throws) => string.Concat(Enumerable.Repeat(Straight + "\n" + Tap + "\n", throws));

	public static string Go(string screen) => $"call ball switchScreen {screen}\nwait 1";

	public static string[] Screens(string[] shown) => shown.Skip(1).Select(b => b.Split('\n')[0]).ToArray();

	// gutter throws, each followed by a tap that closes the scorecard; a second ball knocks the pins that the first one left
	public static string Throws(params int[] pins) {
		string commands = "";
		int first = -1;
		foreach (int p in pins) {
			commands += Throw(p, first < 0 ? 0 : first) + "\n" + Tap + "\n";
			first = first < 0 && p < 10 ? p : -1;
		}
		return commands;
	}

	public static string[] Run(params string[] commands) => RunWithPrefs(null, commands);

	public static string[] RunWithPrefs(string prefsFile, params string[] commands) {
		var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
		if (prefsFile != null) start.ArgumentList.Add(prefsFile);
		using var process = Process.Start(start);
		var errors = process.StandardError.ReadToEndAsync();
		process.StandardInput.Write(string.Join("\n", commands) + "\n");
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		Assert.Equal("", errors.Result);
		return output.Split("screen: ");
	}
}
