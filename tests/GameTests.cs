/*
 * End-to-end tests of a round: each test runs the host through Player, feeds it a script of
 * commands and checks what each show printed and which preferences were saved. Scripts are built
 * in layers. Menu waits out the loading, Hit picks theme 1 and then taps and swipes the tossed
 * ball, and ToResults adds missed taps until the results show; Hit and ToResults each take an
 * optional tail. Ball flights follow the host's seed, so tests choose Seed to get a path throw, an
 * out shot, a balloon or the distance cap.
 */
using System.Linq;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Waits past the loading screen, which reaches the menu by 1.1 s (see MenuTests).
	/// </summary>
	const string Menu = "wait 1.2";
	/// <summary>
	/// The 0.5 s wait lets the ball fly before the press at (100, 50) is dragged up to (1200, 700).
	/// </summary>
	static readonly string[] Swipe = { "wait 0.5", "press 100 50", "drag 1200 700 1", "release", "press 20 700", "release" };
	/// <summary>From the menu, buys the Strong Bat for 500 coins, which selects it.</summary>
	public static readonly string[] Buy = { Menu, "click Store", "wait 0.2", "click BuyButton", "click StoreBack" };

	/// <summary>Theme 1 from the menu, a tap, then a swipe across the screen that meets the tossed ball.</summary>
	public static string[] Hit(params string[] after)
	{
		return new[] { Menu, "click Theme1", "wait 0.5", "click TapButton" }.Concat(Swipe).Concat(after).ToArray();
	}

	/// <summary>The hit, then misses until the turn bar is empty and the result screen shows.</summary>
	public static string[] ToResults(params string[] after)
	{
		// The hit refills the bar, then three missed taps empty it, and the final wait 5 covers
		// the pause before the results appear.
		return Hit("wait 8", "click TapButton", "wait 5", "click TapButton", "wait 5", "click TapButton", "wait 5").Concat(after).ToArray();
	}

	/// <summary>
	/// HighestsDistance survives launches, unlike BestDistance, which a later launch or a retry
	/// sets to 0.
	/// </summary>
	static int Distance(Player player) { return int.Parse(player.Saved()["HighestsDistance"]); }

	[Fact]
	public void ARoundLaysOutItsThemeAndHud()
	{
		// InstructionText shows with ShowInstruction 0, but not with the Prefs default of 1 used
		// below; BestDist prints the saved 750.
		string output = new Player().Prefs("HighestsDistance", 750, "ShowInstruction", 0).Play(Menu, "click Theme1", "wait 0.5", "show");
		foreach (string part in new[] { "image Layer1 Environments/1/1 color RGBA(0.00, 0.79, 1.00, 1.00)", "image Layer3 Environments/1/3", "sprite BallManager Ball",
			"camera Main Camera at (0, 0) size 3 fit on", "bar TurnBar 1", "button TapButton", "text ScoreText \"0\"", "text BestDist \"Best Dist : 750 ft\"",
			"text InstructionText", "Pattern(Clone) x70, Property(Clone) x25" })
			Assert.Contains(part, output);
		output = new Player().Prefs("BestLevel", 8, "Theme2", 1).Play(Menu, "click Theme2", "wait 0.5", "show");
		Assert.Contains("image Layer1 Environments/2/1 color RGBA(1.00, 1.00, 1.00, 1.00)", output);
		Assert.Contains("Property(Clone) x13", output);
		Assert.DoesNotContain("InstructionText", output);
	}

	[Fact]
	public void ATapThrowsTheBallOnAVelocityOrAlongAPath()
	{
		// TapButton is gone right after the tap. A second later the ball's x of 1.8 maps to 640 +
		// 1.8 × 120 = 856, since a size 3 camera puts 120 pixels in a unit.
		string output = new Player().Play(Menu, "click Theme1", "wait 0.5", "click TapButton", "show", "wait 1", "show");
		string[] shows = Player.Shows(output);
		Assert.DoesNotContain("TapButton", shows[0]);
		Assert.Contains("sound tap", output);
		Assert.Contains("body BallManager at (1.8, 0) screen (856, 360.56) moving (-15, 0.22)", shows[1]);
		Assert.Contains("bar TurnBar 0.55", shows[1]);
		// Seed 2 throws the ball kinematically along a path instead.
		shows = Player.Shows(new Player { Seed = 2 }.Play(Menu, "click Theme1", "wait 0.5", "click TapButton", "wait 1", "show", "wait 0.2", "show"));
		Assert.Contains("body BallManager at (2.45, 1.1) screen (933.78, 492.01) kinematic", shows[0]);
		Assert.Contains("body BallManager at (-0.01, 0.94) screen (638.55, 473.33) kinematic", shows[1]);
	}

	[Fact]
	public void EveryFewTapsTheLevelRises()
	{
		var player = new Player();
		// Two taps finish level 1, and level 2 asks for 3.
		string[] shows = Player.Shows(player.Play(Menu, "click Theme1", "wait 0.5", "click TapButton", "wait 0.6", "show", "wait 5", "click TapButton", "show"));
		Assert.Contains("text LevelText \"Level: 1  Hit: 1/2\" at (150, 680) scale 0.8", shows[0]);
		Assert.Contains("text LevelText \"Level: 2  Hit: 0/3\"", shows[1]);
		Assert.Equal("2", player.Saved()["BestLevel"]);
	}

	[Fact]
	public void ASwipeThroughTheBallHitsItInSlowMotion()
	{
		// Slow motion stays at 0.5 until SpeedUpButton restores 1. With the camera at x 8.19 and
		// size 4.94, the ball lands at 640 + 8.82 × 72.9 ≈ 1282, past the right edge.
		string output = new Player().Play(Hit("show", "click SpeedUpButton", "show"));
		string[] shows = Player.Shows(output);
		Assert.Contains("sound wood", output);
		Assert.Contains("speed 0.5\n", shows[0]);
		Assert.Contains("body BallManager at (17.01, 3.5) screen (1282.28, 545.84) (off screen) moving (56.46, 9.98)", shows[0]);
		Assert.Contains("camera Main Camera at (8.19, 0.95) size 4.94 fit off", shows[0]);
		Assert.Contains("button SpeedUpButton", shows[0]);
		Assert.Contains("speed 1\n", shows[1]);
		Assert.DoesNotContain("SpeedUpButton", shows[1]);
	}

	[Fact]
	public void InThemeThreeTheBallsBottomAndMiddleCollidersTakeTheSwipe()
	{
		// Theme 3 needs BestLevel 12 and both theme flags, and it prints no LevelText.
		string output = new Player().Prefs("BestLevel", 12, "Theme2", 1, "Theme3", 1).Play(Hit("wait 8", "show").Select(l => l.Replace("Theme1", "Theme3")).ToArray());
		Assert.Contains("sound wood", output);
		Assert.Contains("text ScoreText \"175\"", output);
		Assert.DoesNotContain("LevelText", output);
	}

	[Fact]
	public void TheSelectedBatsPowerSendsTheBallFarther()
	{
		var plain = new Player();
		plain.Play(Hit("wait 8"));
		var strong = new Player().Prefs("TotalCoins", "500");
		strong.Play(Buy.Concat(Hit("wait 8")).ToArray());
		// With the same seed 1 stroke, the Strong Bat turns 665 ft into 1075 ft.
		Assert.Equal(665, Distance(plain));
		Assert.Equal(1075, Distance(strong));
	}

	[Fact]
	public void ALandedShotScoresFiveTimesItsDistance()
	{
		var player = new Player();
		// The score and the floating +665 equal the 665 ft distance, and the bar is refilled. Two
		// seconds later the comment has scaled to 0 and TapButton is back.
		string[] shows = Player.Shows(player.Play(Hit("wait 6.5", "show", "wait 2", "show")));
		foreach (string part in new[] { "text ScoreText \"665\"", "text Comment \"Good Shot\"", "text ScoreEffect(Clone) \"+665\" at (635.77, 220.37) alpha 0.89", "text BestDist \"Best Dist : 665 ft\"",
			"sprite Flag Flag at (133.47, -2)", "bar TurnBar 1" })
			Assert.Contains(part, shows[0]);
		Assert.Contains("body BallManager at (4.5, -1)", shows[1]);
		Assert.Contains("text Comment \"Good Shot\" at (640, 500) scale 0", shows[1]);
		Assert.DoesNotContain("ScoreEffect", shows[1]);
		Assert.Contains("button TapButton", shows[1]);
		Assert.Equal(("665", "665"), (player.Saved()["BestDistance"], player.Saved()["HighestsDistance"]));
	}

	[Fact]
	public void AShortShotIsOutAndDoesNotRefillTheTurnBar()
	{
		// Seed 3 falls short: the comment reads OUT and the bar stays at 0.65.
		string output = new Player { Seed = 3 }.Play(Hit("wait 8", "show"));
		Assert.Contains("text Comment \"OUT\"", output);
		Assert.Contains("bar TurnBar 0.65", output);
	}

	[Fact]
	public void MissedBallsEmptyTheTurnBarAndEndTheGame()
	{
		var player = new Player();
		// Each miss drains the bar: 0.55 after one and 0 after three. The results appear only two
		// seconds after that.
		string[] shows = Player.Shows(player.Play(Menu, "click Theme1", "wait 0.5", "click TapButton", "wait 5", "show", "click TapButton", "wait 5", "click TapButton", "wait 3", "show", "wait 2", "show"));
		Assert.Contains("bar TurnBar 0.55\nbutton TapButton", shows[0]);
		Assert.Contains("bar TurnBar 0\n", shows[1]);
		Assert.DoesNotContain("ResultScore", shows[1]);
		Assert.Contains("text ResultScore \"0\"", shows[2]);
		Assert.DoesNotContain("TapButton", shows[2]);
		Assert.Equal(("1", "0", "0"), (player.Saved()["Level"], player.Saved()["LevelProgress"], player.Saved()["ResultScreenCoinsAdd"]));
	}

	[Fact]
	public void ABalloonPopsForFiftyPoints()
	{
		// The score of 313 is the 263 ft distance plus the balloon's 50.
		string output = new Player { Seed = 2 }.Play(Hit("wait 0.3", "show", "wait 8", "show"));
		string[] shows = Player.Shows(output);
		Assert.Contains("sound balloon", output);
		Assert.Contains("text ScoreEffect(Clone) \"+50\"", shows[0] + shows[1]);
		Assert.Contains("BalloonBlast(Clone) x1", shows[1]);
		Assert.Contains("text ScoreText \"313\"", shows[1]);
		Assert.Contains("text BestDist \"Best Dist : 263 ft\"", shows[1]);
	}

	[Fact]
	public void TheMaxDistanceOfThemeOneAndTheBorderEndAShot()
	{
		var player = new Player { Seed = 4 }.Prefs("TotalCoins", "500");
		// Theme 1 caps the seed 4 shot at 2000 ft, while theme 2 lets seed 2 reach 2250 ft.
		string output = player.Play(Buy.Concat(Hit("wait 12", "show")).ToArray());
		Assert.Contains("text Comment \"2000 ft \\nMax Distance \\nReached in this Mode!\"", output);
		Assert.Contains("text ScoreText \"2050\"", output);
		Assert.Equal(2000, Distance(player));
		player = new Player { Seed = 2 }.Prefs("TotalCoins", "500", "BestLevel", 8, "Theme2", 1);
		output = player.Play(Buy.Concat(Hit("wait 12", "show")).Select(l => l.Replace("Theme1", "Theme2")).ToArray());
		Assert.Contains("text ScoreText \"2250\"", output);
		Assert.Contains("text Comment \"\"", output);
		Assert.Equal(2250, Distance(player));
	}

	[Fact]
	public void FallingPropertiesSettleOnTheGround()
	{
		// All 25 properties are falling bodies at 0.2 s, and none is a body 3 s later.
		string[] shows = Player.Shows(new Player().Play(Menu, "click Theme1", "wait 0.2", "show", "wait 3", "show"));
		Assert.Equal(25, shows[0].Split("body Property(Clone)").Length - 1);
		Assert.DoesNotContain("body Property", shows[1]);
	}

	[Fact]
	public void ReachingTheUnlockLevelsShowsTheThemePanelOnce()
	{
		var player = new Player().Prefs("BestLevel", 8);
		// Dismissing the Theme2 panel saves Theme2 as 1, so the next run on the same data shows no
		// panel. With Theme2 already set, level 12 brings up the Theme3 panel.
		string[] shows = Player.Shows(player.Play(Menu, "click Theme1", "wait 0.5", "show", "click ThemeUnlocked", "show"));
		Assert.Contains("image ThemeImage Theme2", shows[0]);
		Assert.DoesNotContain("ThemeImage", shows[1]);
		Assert.Equal("1", player.Saved()["Theme2"]);
		Assert.DoesNotContain("ThemeImage", player.Play(Menu, "click Theme1", "wait 0.5", "show"));
		Assert.Contains("image ThemeImage Theme3", new Player().Prefs("BestLevel", 12, "Theme2", 1).Play(Menu, "click Theme1", "wait 0.5", "show"));
	}
}
