/*
 * Checks the game's exchanges with the platform: a rewarded video in the store pays 100 coins, and
 * the back key on the menu asks to quit.
 */
using Xunit;

public class PlatformTests
{
	const string ToMenu = "wait 1.2";

	[Fact]
	public void ARewardedVideoAnswerReachesTheStore()
	{
		var player = new Player();
		string output = player.Play(ToMenu, "click Store", "click WatchVideo", "show");
		Assert.Contains("request Show_Video_Ads", output);
		Assert.Contains("text StoreCoins \"100\"", output);
		Assert.Contains("button WatchVideo at", output);
		Assert.Equal("100", player.Saved()["TotalCoins"]);
	}

	[Fact]
	public void TheBackKeyOnTheMenuQuitsTheApplication()
	{
		var player = new Player();
		string output = player.Play(ToMenu, "key escape", "show");
		Assert.Contains("request ApplicationQuit", output);
		// Nothing after the quit request reloads the menu.
		Assert.DoesNotContain("scene MainMenuScene", output.Substring(output.IndexOf("ApplicationQuit")));
		Assert.Equal("1", player.Saved()["FirstTime"]);
	}
}
