/*
 * Tests of launching and of the main menu: each runs the host through Player and checks the shows,
 * the platform requests and the saved preferences. A Player with no Prefs call starts from an
 * empty data folder, which the host takes as a first launch.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheFirstLaunchWritesTheDefaultsAndLoadsTheMenuAfterASecond()
	{
		var player = new Player();
		// The loading bar is half full at 0.5 s and the menu is up by 1.1 s, and the first launch
		// saves each listed default.
		string[] shows = Player.Shows(player.Play("wait 0.5", "show", "wait 0.6", "show"));
		Assert.Contains("bar Progress 0.5", shows[0]);
		Assert.StartsWith("MainMenuScene time 1.1", shows[1]);
		var saved = player.Saved();
		foreach (var (key, value) in new[] { ("FirstTime", "1"), ("Environment", "1"), ("TotalCoins", "0"), ("BestLevel", "1"), ("Sound", "1"),
			("Theme2", "0"), ("Theme3", "0"), ("ShowInstruction", "0"), ("Level", "1"), ("LevelProgress", "0"), ("TimeScaleValue", "0.9"), ("BestDistance", "0") })
			Assert.Equal(value, saved[key]);
	}

	[Fact]
	public void ALaterLaunchKeepsTheCoinsAndResetsTheSession()
	{
		var player = new Player().Prefs("TotalCoins", "700", "Level", 4, "LevelProgress", 2, "BestDistance", 300);
		// A later launch keeps the 700 coins but sets Level back to 1 and LevelProgress and
		// BestDistance to 0.
		Assert.Contains("request Initialize", player.Play("wait 1.2"));
		var saved = player.Saved();
		Assert.Equal(("700", "1", "0", "0", "1"), (saved["TotalCoins"], saved["Level"], saved["LevelProgress"], saved["BestDistance"], saved["ShowInstruction"]));
	}

	[Fact]
	public void TheSoundSwitchMutesSavesAndSwapsTheButtons()
	{
		var player = new Player();
		// SoundOff appears at scale 0 and reaches full size 2.1 s later; with sound off, the tap
		// plays nothing.
		string[] shows = Player.Shows(player.Play("wait 1.2", "click SoundOn", "show", "wait 2.1", "show", "click Theme1", "wait 0.5", "click TapButton", "show"));
		Assert.Contains("button SoundOff at (1200, 650) scale 0\n", shows[0]);
		Assert.Contains("button SoundOff at (1200, 650)\n", shows[1]);
		Assert.DoesNotContain("button SoundOn", shows[0] + shows[1]);
		Assert.DoesNotContain("sound tap", shows[1]);
		Assert.Equal("0", player.Saved()["Sound"]);
		Assert.Contains("button SoundOff at", new Player().Prefs("Sound", 0).Play("wait 1.2", "show"));
	}

	[Fact]
	public void ThemesAreLockedBelowTheirLevels()
	{
		// BestLevel 8 opens Theme2 only, and Theme3's lock text names level 12.
		string output = new Player().Prefs("BestLevel", 8).Play("wait 1.2", "show");
		Assert.Contains("button Theme2 at", output);
		Assert.Contains("button Theme3 (not interactable)", output);
		Assert.Contains("text LockText \"Unlock At\\nLevel 12\"", output);
		Assert.DoesNotContain("Level 8", output);
	}

	[Fact]
	public void ChoosingAThemeReportsItSavesItAndStartsTheGame()
	{
		var player = new Player().Prefs("BestLevel", 12);
		// The choice is reported, saved as Environment 3, and the round loads theme 3's layers.
		string output = player.Play("wait 1.2", "click Theme3", "wait 0.5", "show");
		Assert.Contains("request FirebaseAnalyticsEvent ThemeSelection:3", output);
		Assert.Contains("image Layer1 Environments/3/1", Player.Shows(output)[0]);
		Assert.Equal("3", player.Saved()["Environment"]);
	}

	[Fact]
	public void LeaderboardAndRateAskThePlatform()
	{
		// The two requests come in click order.
		Assert.Contains("request Show_Score\nrequest RateApplication", new Player().Play("wait 1.2", "click Leaderboard", "click Rate"));
	}

	[Fact]
	public void TheInstructionsOpenAndClose()
	{
		string[] shows = Player.Shows(new Player().Play("wait 1.2", "click Instructions", "show", "click CloseInstructions", "show"));
		Assert.Contains("text InstructionText", shows[0]);
		Assert.DoesNotContain("text InstructionText", shows[1]);
	}

	[Fact]
	public void TheBackKeyClosesTheInstructionsThenTheStore()
	{
		// The first escape closes the instructions rather than quitting, and the second closes the
		// store within 0.1 s.
		string output = new Player().Play("wait 1.2", "click Instructions", "key escape", "show", "click Store", "wait 0.2", "show", "key escape", "wait 0.1", "show");
		string[] shows = Player.Shows(output);
		Assert.DoesNotContain("request ApplicationQuit", output);
		Assert.DoesNotContain("text InstructionText", shows[0]);
		Assert.Contains("StoreScreen(Clone) x1", shows[1]);
		Assert.DoesNotContain("StoreScreen", shows[2]);
	}
}
