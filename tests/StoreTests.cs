/*
 * Exercises the store through scripted Player sessions whose show snapshots are searched for text,
 * bar, image and button lines. Prefs seed the coin total and per-bat view counts such as Bat3 or
 * Bat4. Saved, or bats.xml in Data, confirms what a purchase, selection or video view stored. Some
 * clicks carry a trailing number, and the assertions match it to the saved key with that number,
 * as BuyButton 2 with Bat2.
 */
using Xunit;

public class StoreTests
{
	const string Menu = "wait 1.2";

	[Fact]
	public void TheStoreListsEveryBat()
	{
		// Seeding 900 coins and one view for Bat3 lets one snapshot show a selected bat, a coin
		// purchase, a video unlock and a level lock.
		string output = new Player().Prefs("TotalCoins", "900", "Bat3", 1).Play(Menu, "click Store", "wait 0.2", "show");
		Assert.Contains("text StoreCoins \"900\"", output);
		// Bats print in a fixed line order, so these Contains checks with embedded newlines also
		// prove, for example, that Plain Bat costs 0 and is already selected.
		Assert.Contains("text BatName \"Plain Bat\" at (640, 360)\nbar Power 0.33\nbar Strength 0.33\ntext Price \"0\" at (640, 360)\ntext Selected", output);
		Assert.Contains("text BatName \"Strong Bat\" at (640, 360)\nbar Power 0.83\nbar Strength 0.83\ntext Price \"500\" at (640, 360)\nbutton BuyButton at (640, 360)\ntext BuyText \"Buy\"", output);
		// "1/3" is the one seeded view out of three; exactly three bats show the video icon.
		Assert.Contains("image BuyIcon WatchVideo at (640, 360)\ntext BuyText \"1/3\"", output);
		Assert.Contains("text Price \"2000\" at (640, 360)\ntext UnlockText \"Reach Level 10\"", output);
		Assert.Equal(3, output.Split("image BuyIcon WatchVideo").Length - 1);
	}

	[Fact]
	public void BuyingWithEnoughCoinsUnlocksAndSelectsTheBat()
	{
		var player = new Player().Prefs("TotalCoins", "700");
		// An unnumbered BuyButton buys the bat priced 500: 700 - 500 leaves 200, which is both
		// shown and saved.
		string output = player.Play(Menu, "click Store", "wait 0.2", "click BuyButton", "show");
		Assert.Contains("text StoreCoins \"200\"", output);
		Assert.Contains("text Price \"500\" at (640, 360)\ntext Selected", output);
		Assert.Equal("200", player.Saved()["TotalCoins"]);
	}

	[Fact]
	public void BuyingWithTooFewCoinsFlashesTheNotEnoughText()
	{
		var player = new Player().Prefs("TotalCoins", "400");
		string[] shows = Player.Shows(player.Play(Menu, "click Store", "wait 0.2", "show", "click BuyButton", "show", "wait 1.5", "show"));
		// NotEnough starts transparent, jumps to alpha 0.99 right after the failed buy and is back
		// at 0 within 1.5 seconds, while the 400 coins stay unchanged.
		Assert.Contains("text NotEnough \"Not enough coins!\" at (0, 0) alpha 0\n", shows[0]);
		Assert.Contains("text NotEnough \"Not enough coins!\" at (0, 0) alpha 0.99", shows[1]);
		Assert.Contains("text NotEnough \"Not enough coins!\" at (0, 0) alpha 0\n", shows[2]);
		Assert.Equal("400", player.Saved()["TotalCoins"]);
	}

	[Fact]
	public void SelectingABatReportsItAndTheNextSwipeUsesIt()
	{
		var player = new Player().Prefs("TotalCoins", "500");
		// After buying the 500 bat, SelectButton picks bat 0 again; the request reports index 0
		// and quitting writes selectedBat 0 to bats.xml.
		string output = player.Play(Menu, "click Store", "wait 0.2", "click BuyButton", "click SelectButton", "show", "quit");
		Assert.Contains("request FirebaseAnalyticsEvent ThandaSelection:0", output);
		Assert.Contains("text Price \"0\" at (640, 360)\ntext Selected", output);
		Assert.Contains("<selectedBat>0</selectedBat>", System.IO.File.ReadAllText(System.IO.Path.Combine(player.Data, "bats.xml")));
	}

	[Fact]
	public void EachWatchedVideoAddsAViewUntilTheBatUnlocks()
	{
		var player = new Player();
		// Bat2 needs two views: after the first, BuyText reads "1/2"; after the second, its price
		// row shows 2 with a SelectButton and Bat2 is saved as "2".
		string output = player.Play(Menu, "click Store", "wait 0.2", "click BuyButton 2", "wait 0.1", "show", "click BuyButton 2", "wait 0.1", "show");
		string[] shows = Player.Shows(output);
		Assert.Contains("text BuyText \"1/2\"", shows[0]);
		Assert.Contains("text Price \"2\" at (640, 360)\nbutton SelectButton", shows[1]);
		Assert.Equal("2", player.Saved()["Bat2"]);
	}

	[Fact]
	public void EnoughSavedViewsUnlockAndSelectWithoutAVideo()
	{
		string output = new Player().Prefs("Bat4", 3).Play(Menu, "click Store", "wait 0.2", "click BuyButton 4", "show");
		Assert.DoesNotContain("Show_Video_Ads", output);
		// Three saved views are enough for this bat, so the click unlocks and selects it with no
		// video request; the Substring starts at Star Bat so no earlier bat can satisfy the check.
		Assert.Contains("text Price \"3\" at (640, 360)\ntext Selected", output.Substring(output.IndexOf("Star Bat")));
	}

	[Fact]
	public void BackClosesTheStoreAndShowsTheScreenThatOpenedIt()
	{
		string[] shows = Player.Shows(new Player().Play(Menu, "click Store", "wait 0.2", "click StoreBack", "wait 0.1", "show"));
		Assert.DoesNotContain("StoreScreen", shows[0]);
		Assert.Contains("button Theme1", shows[0]);
	}

	[Fact]
	public void ReleasingADraggedListSnapsItToAPage()
	{
		// Dragging from x 900 to 300 moves the list 600 left, putting Plain Bat at 40 instead of
		// 640; 0.6 seconds after release it has moved to 233.33.
		string[] shows = Player.Shows(new Player().Play(Menu, "click Store", "wait 0.3", "press 900 360", "drag 300 360 0.3", "show", "release", "wait 0.6", "show"));
		Assert.Contains("text BatName \"Plain Bat\" at (40, 360)", shows[0]);
		Assert.Contains("text BatName \"Plain Bat\" at (233.33, 360)", shows[1]);
	}

	[Fact]
	public void CoinPacksAddCoinsAndCloseBackToTheStore()
	{
		var player = new Player();
		// Pack0 and Pack2 together bring the total to 105000, the same total appears in the store
		// and on reopening the packs panel, and the last StoreBack closes the store.
		string[] shows = Player.Shows(player.Play(Menu, "click Store", "wait 0.2", "click CoinPacks", "click Pack0", "click Pack2", "show", "click PacksClose", "wait 0.1", "show",
			"click CoinPacks", "wait 0.1", "show", "click PacksClose", "click StoreBack"));
		Assert.Contains("text PackCoins \"105000\"", shows[0]);
		Assert.DoesNotContain("button WatchVideo", shows[0]);
		Assert.DoesNotContain("PackCoins", shows[1]);
		Assert.Contains("text StoreCoins \"105000\"", shows[1]);
		Assert.Contains("text PackCoins \"105000\"", shows[2]);
		Assert.Equal("105000", player.Saved()["TotalCoins"]);
	}
}
