// Stand-in for the SocialConnector share plugin (no share sheet here): records and prints what is shared.
using System;

public static class SocialConnector
{
	public static string LastText, LastImagePath;
	public static int ShareCount;

	public static void Share(string text, string url, string imagePath)
	{
		LastText = text; LastImagePath = imagePath;
		ShareCount++;
		Console.WriteLine("[share] " + text + " | " + url + " | " + imagePath);
	}
}
