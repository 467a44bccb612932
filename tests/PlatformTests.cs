using Xunit;

public class PlatformTests
{
	const string ToMenu = "wait 1.2";

	[Fact]
	public void ARewardedVideoAnswerReachesTheStore()
	{
		var player = new Player();
		string output = player.Play(ToMenu, "click Store", "click WatchVideo", "show", "wait 0.1", "show");
		Assert.Contains("request Show_Video_Ads", output);
		Assert.Equal("100", player.Saved()["TotalCoins"]);
		Assert.StartsWith("text StoreCoins \"100\"", Player.Line(output, "text StoreCoins"));
	}

	[Fact]
	public void TheBackKeyOnTheMenuQuitsTheApplication()
	{
		var player = new Player();
		string output = player.Play(ToMenu, "key escape", "show");
		Assert.Contains("request ApplicationQuit", output);
		Assert.DoesNotContain("scene MainMenuScene", output.Substring(output.IndexOf("ApplicationQuit")));
		Assert.Equal("1", player.Saved()["FirstTime"]);
	}
}
