using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// runs the start in its own process on the given commands, and returns what it printed
public static class Game {
	public static string Run(params string[] commands) => RunWithPrefs(null, commands);

	public static string RunWithPrefs(string prefsFile, params string[] commands) {
		var start = new ProcessStartInfo("dotnet") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
		if (prefsFile != null) start.ArgumentList.Add(prefsFile);
		using var process = Process.Start(start);
		var errors = process.StandardError.ReadToEndAsync();
		process.StandardInput.Write(string.Join("\n", commands) + "\n");
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		Assert.Equal("", errors.Result);
		return output;
	}
}
