using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Plays the game through the example host, as a player typing commands would.</summary>
sealed class Player
{
	public readonly string Data = Directory.CreateTempSubdirectory("game").FullName;
	public int Seed = 1;

	/// <summary>Saved settings to start from, as after a first run: pairs of key and value.</summary>
	public Player Prefs(params object[] pairs)
	{
		var prefs = new Dictionary<string, object> { ["FirstTime"] = 1, ["Environment"] = 1, ["TotalCoins"] = "0", ["BestLevel"] = 1,
			["Sound"] = 1, ["Theme2"] = 0, ["Theme3"] = 0, ["ShowInstruction"] = 1 };
		for (int i = 0; i < pairs.Length; i += 2)
			prefs[(string)pairs[i]] = pairs[i + 1];
		File.WriteAllLines(Path.Combine(Data, "prefs.txt"), prefs.Select(p => p.Key + (p.Value is int ? "\tint\t" : "\tstring\t") + p.Value));
		return this;
	}

	/// <summary>Plays the lines and returns what the host printed.</summary>
	public string Play(params string[] lines)
	{
		var start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "example.dll"), "--data", Data, "--seed", Seed.ToString() })
			{ RedirectStandardInput = true, RedirectStandardOutput = true };
		using Process host = Process.Start(start);
		host.StandardInput.Write(string.Join("\n", lines) + "\n");
		host.StandardInput.Close();
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		Assert.DoesNotContain("error", output);
		return output;
	}

	public Dictionary<string, string> Saved()
	{
		return File.ReadAllLines(Path.Combine(Data, "prefs.txt")).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[2]);
	}

	/// <summary>What each show printed, in order.</summary>
	public static string[] Shows(string output)
	{
		return output.Split("scene ")[1..];
	}
}
