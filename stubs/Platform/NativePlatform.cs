/*
 * Stand-in for the phone platform behind ExternalInterfaceHandler (ads, leaderboard, analytics,
 * rating, share): it prints each request and answers a rewarded video as watched to the end.
 */
using System;

public static class NativePlatform
{
	public static string Send(string request, string id)
	{
		Console.WriteLine(("request " + request + " " + id).TrimEnd());
		return request == "Show_Video_Ads" ? "true" : string.Empty;
	}

	public static void Share(string path)
	{
		Console.WriteLine("share " + path);
	}
}
