/*
 * Drives scripted sessions through Player, which takes commands such as wait, click, show and
 * background and returns a text log. Player.Shows splits that log so each index holds the snapshot
 * printed by the matching show command, in order. Assertions look in those snapshots for lines
 * naming objects, positions, speeds and colors. Prefs seeds saved values before play, Saved reads
 * them back afterwards, and Data is the folder where bats.xml is written.
 */
using System.IO;
using Xunit;

public class ScreenTests
{
	/// <summary>
	/// Most tests begin with Menu so the first click comes 1.2 seconds after launch, and Game then
	/// clicks Theme1 to enter play.
	/// </summary>
	const string Menu = "wait 1.2";
	const string Game = "click Theme1";

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeMuteAndLeave()
	{
		var player = new Player();
		// The five show commands give, in order: paused, resumed, after declining to leave, the
		// leave confirmation, and after confirming with Yes.
		string[] shows = Player.Shows(player.Play(Menu, Game, "wait 0.5", "click PauseButton", "wait 1", "show", "click PauseSoundOn", "click Resume", "show",
			"click PauseButton", "click PauseHome", "click No", "show", "click PauseButton", "click PauseHome", "show", "click Yes", "show"));
		Assert.Contains("speed 0\n", shows[0]);
		Assert.Contains("button PauseSoundOn", shows[0]);
		Assert.Contains("speed 0.9\n", shows[1]);
		Assert.DoesNotContain("Resume", shows[1]);
		Assert.Contains("speed 0.9\n", shows[2]);
		Assert.Contains("button Yes", shows[3]);
		Assert.StartsWith("MainMenuScene", shows[4]);
		var saved = player.Saved();
		// Clicking PauseSoundOn stores Sound as "0", and leaving from the pause screen keeps Level
		// at "1" with progress and best distance at "0".
		Assert.Equal(("0", "1", "0", "0"), (saved["Sound"], saved["Level"], saved["LevelProgress"], saved["BestDistance"]));
	}

	[Fact]
	public void TheHudCountsFramesAndTheFirstGameShowsTheMovingHand()
	{
		// With ShowInstruction at 0 the hand is shown; two snapshots half a second apart check
		// that it moves, and closing the instructions removes it.
		string[] shows = Player.Shows(new Player().Prefs("ShowInstruction", 0).Play(Menu, Game, "wait 0.5", "show", "wait 0.5", "show", "click CloseInstructions", "wait 1", "show"));
		Assert.Contains("image Hand Hand at (542.22, 311.11)", shows[0]);
		Assert.Contains("image Hand Hand at (675.56, 377.78)", shows[1]);
		Assert.DoesNotContain("Hand", shows[2]);
		Assert.Contains("text FPS \"FPS: 60\"", shows[2]);
	}

	[Fact]
	public void OptionsSaveAndShowTheSwitchesAndBackRemovesThePanel()
	{
		var player = new Player();
		string[] shows = Player.Shows(player.Play(Menu, "click Options", "wait 0.1", "click OptionSoundOn", "click VibrationOff", "show", "click OptionBack", "show",
			"click Options", "wait 0.1", "show"));
		Assert.Contains("button OptionSoundOff", shows[0]);
		Assert.Contains("button VibrationOn", shows[0]);
		Assert.DoesNotContain("Option", shows[1].Replace("button Options", ""));
		// Reopening the panel shows the switches in their saved states, so they are rebuilt from
		// what was stored.
		Assert.Contains("button OptionSoundOff at (640, 360)\nbutton VibrationOn", shows[2]);
		Assert.Equal(("0", "1"), (player.Saved()["Sound"], player.Saved()["Vibration"]));
	}

	[Fact]
	public void BatsAreSavedOnQuitAndPauseAndReadBackOnStart()
	{
		var player = new Player().Prefs("TotalCoins", "500");
		player.Play(Menu, "click Store", "wait 0.2", "click BuyButton", "background");
		// The background command triggers the save, so bats.xml already holds the bought bat as
		// unlocked and selected.
		string saved = File.ReadAllText(Path.Combine(player.Data, "bats.xml"));
		Assert.Contains("<coins>500</coins>\n    <isLocked>false</isLocked>", saved.Replace("\r", ""));
		Assert.Contains("<selectedBat>1</selectedBat>", saved);
		// A second Play on the same player starts again from launch and reads bats.xml back, so
		// the 500 bat is still shown as selected.
		string output = player.Play(Menu, "click Store", "wait 0.2", "show");
		Assert.Contains("text Price \"500\" at (640, 360)\ntext Selected", output);
	}

	[Fact]
	public void TheSoundHandlerStartedAtLaunchPlaysInTheGame()
	{
		string output = new Player().Play(Menu, Game, "wait 0.5", "click TapButton");
		Assert.Contains("sound tap", output);
	}

	[Fact]
	public void TheTweensAnimateTheirObjectsWhenEnabled()
	{
		// There is no Menu wait here: the first show at 1.02 seconds catches the opening tweens
		// partway, e.g. the title at y 900 before it settles at 600.
		string[] shows = Player.Shows(new Player().Play("wait 1.02", "show", "wait 0.1", "show", "wait 1.5", "show", "click Instructions", "show", "wait 1.1", "show"));
		Assert.Contains("text Title \"Swipe and Hit\" at (640, 900)", shows[0]);
		Assert.Contains("button SoundOn at (1200, 650) scale 0\n", shows[0]);
		Assert.Contains("button Theme1 at (340, 360) scale 0.5\n", shows[0]);
		Assert.Contains("button Leaderboard at (1400, 100)", shows[0]);
		Assert.Contains("button Rate at (700, -100)", shows[0]);
		Assert.Contains("button Store at (100, 100) scale 1.0", shows[1]);
		foreach (string done in new[] { "Title \"Swipe and Hit\" at (640, 600)\n", "SoundOn at (1200, 650)\n", "Theme1 at (340, 360)\n", "Leaderboard at (400, 100)\n",
			"Rate at (700, 100)\n", "Instructions at (1000, 100) scale 1.2\n" })
			Assert.Contains(done, shows[2]);
		// These two Instructions snapshots, 1.1 seconds apart, check that its text color changes
		// while the panel is open.
		Assert.Contains("it to hit it.\" at (640, 360) color RGBA(1.00, 1.00, 0.98, 1.00)", shows[3]);
		Assert.Contains("color RGBA(1.00, 0.80, 0.00, 1.00)", shows[4]);
	}

	[Fact]
	public void TheCameraFitIsOffDuringAThrowAndOnAfterTheReset()
	{
		// TapButton starts the throw; after 6 seconds the reset has run and the camera fit is back
		// on at the same position and size.
		string[] shows = Player.Shows(new Player().Play(Menu, Game, "wait 0.5", "show", "click TapButton", "show", "wait 6", "show"));
		Assert.Contains("camera Main Camera at (0, 0) size 3 fit on", shows[0]);
		Assert.Contains("fit off", shows[1]);
		Assert.Contains("camera Main Camera at (0, 0) size 3 fit on", shows[2]);
	}
}
