/*
 * Tests of the result screen that follows a round built with GameTests. They cover the scores and
 * bests, the platform reports, the coin payout and its buttons, and the store, home, retry and
 * share buttons. Coins are checked both on the printed labels and in the saved TotalCoins.
 */
using System.IO;
using System.Linq;
using Xunit;

public class ResultTests
{
	/// <summary>
	/// Splitting on two matches gives three pieces, so the count is 2.
	/// </summary>
	static int Count(string text, string part) { return text.Split(part).Length - 1; }

	[Fact]
	public void TheResultScreenShowsTheRoundAndReportsItOnce()
	{
		// The 665 ft first round is a new best on both counts and earns 6 coins; the reports come
		// in this order, before the full-screen ad.
		string output = new Player().Play(GameTests.ToResults("show"));
		foreach (string part in new[] { "text ResultScore \"665\"", "text BestScore \"665\"", "text NewBestScore \"New Best!\"", "text Distance \"665\"",
			"text MaxDist \"665\"", "text NewMaxDist \"New Best!\"", "text EarnedCoins \"6\"", "text BatName \"Plain Bat\" at (340, 360)\nbar Power 0.33\nbar Strength 0.33",
			"request Send_Score 1_665\nrequest Send_Score 2_665\nrequest Send_Score 3_2\nrequest FirebaseAnalyticsEvent GameOver\nrequest FirebaseAnalyticsEvent HighestLevel:2\nrequest Show_FullScreen_Ads" })
			Assert.Contains(part, output);
		// Saved bests of 900 keep both New Best labels hidden.
		Assert.DoesNotContain("NewBest", new Player().Prefs("BestScore", 900, "MaxDistance", 900).Play(GameTests.ToResults("show")));
	}

	[Fact]
	public void CoinsFlyToTheLabelWhichCountsUpOnceWhileTheButtonsWait()
	{
		var player = new Player().Prefs("TotalCoins", "40");
		// At 1.4 s six coins are in flight while the label still reads 40, and Retry is ignored;
		// the label then counts up to 46.
		string output = player.Play(GameTests.ToResults("wait 1.4", "show", "click Retry", "wait 0.3", "show", "wait 1", "show"));
		string[] shows = Player.Shows(output);
		Assert.Contains("text TotalCoins \"40\"", shows[0]);
		Assert.Contains("Coin(Clone) x6", shows[0]);
		Assert.Contains("text ResultScore", shows[1]);
		Assert.Contains("text TotalCoins \"46\"", shows[2]);
		Assert.Equal(6, Count(output, "sound coin"));
		Assert.Equal("46", player.Saved()["TotalCoins"]);
	}

	[Fact]
	public void ABigPayoutCountsInFivesAndEndsOnTheSavedTotal()
	{
		var player = new Player { Seed = 2 }.Prefs("TotalCoins", "845", "BestLevel", 8, "Theme2", 1);
		string[] round = GameTests.Hit("wait 12", "click TapButton", "wait 5", "click TapButton", "wait 5", "click TapButton", "wait 5", "click TapButton", "wait 8", "show",
			"click DoubleCoins", "wait 3", "show");
		// Starting from 845 coins, the 500 bat leaves 345, so the payout shows 345 + 22 = 367, and
		// the video adds 22 more for 389.
		string[] shows = Player.Shows(player.Play(GameTests.Buy.Concat(round).Select(l => l.Replace("Theme1", "Theme2")).ToArray()));
		Assert.Contains("text EarnedCoins \"22\"", shows[0]);
		Assert.Contains("text TotalCoins \"367\"", shows[0]);
		Assert.Contains("text TotalCoins \"389\"", shows[1]);
		Assert.Equal("389", player.Saved()["TotalCoins"]);
	}

	[Fact]
	public void AWatchedVideoPaysTheRoundsCoinsAgain()
	{
		var player = new Player();
		// The video pays the round's 6 coins again, for 12, and removes its button.
		string output = player.Play(GameTests.ToResults("wait 3", "click DoubleCoins", "wait 3", "show"));
		Assert.Contains("request Show_Video_Ads", output);
		Assert.Contains("text TotalCoins \"12\"", output);
		Assert.DoesNotContain("DoubleCoins", Player.Shows(output)[0]);
		Assert.Equal("12", player.Saved()["TotalCoins"]);
	}

	[Fact]
	public void TheStoreOpensOverTheResultsAndHomeAndRetryLeave()
	{
		var player = new Player();
		// Coming back from the store restores the results, and Home sends no second GameOver.
		string output = player.Play(GameTests.ToResults("wait 3", "click ResultStore", "wait 0.2", "show", "click StoreBack", "wait 0.2", "show", "click ResultHome", "wait 0.1", "show"));
		string[] shows = Player.Shows(output);
		Assert.Contains("StoreScreen(Clone) x1", shows[0]);
		Assert.DoesNotContain("ResultScore", shows[0]);
		Assert.Contains("text ResultScore \"665\"", shows[1]);
		Assert.StartsWith("MainMenuScene", shows[2]);
		Assert.Equal(1, Count(output, "request FirebaseAnalyticsEvent GameOver"));
		Assert.Equal("6", player.Saved()["TotalCoins"]);
		player = new Player();
		// A retry brings TapButton back and resets BestDistance to 0.
		output = player.Play(GameTests.ToResults("wait 3", "click Retry", "wait 0.5", "show"));
		Assert.Contains("button TapButton", Player.Shows(output)[0]);
		Assert.Equal("0", player.Saved()["BestDistance"]);
	}

	[Fact]
	public void ARetryIgnoredDuringThePayoutKeepsTheRoundsDistance()
	{
		var player = new Player();
		// The early Retry does nothing, so the 665 ft round is kept.
		string output = player.Play(GameTests.ToResults("wait 0.5", "click Retry", "wait 3", "click ResultStore", "wait 0.2", "click StoreBack", "wait 0.2", "show"));
		Assert.Contains("text Distance \"665\"", output);
		Assert.Equal("665", player.Saved()["BestDistance"]);
	}

	[Fact]
	public void ShareSavesAScreenshotForThePlatform()
	{
		var player = new Player();
		string output = player.Play(GameTests.ToResults("wait 3", "click Share"));
		string shot = Path.Combine(player.Data, "screenshot.png");
		// The screenshot is saved in the player's data folder, and the share request carries its
		// path.
		Assert.Contains("share " + shot, output);
		Assert.True(File.Exists(shot));
	}
}
