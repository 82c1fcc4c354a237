/// <summary>
/// Holds the PlayerPrefs key whose value "true" turns ads off.
/// </summary>
public static class gameEnum
{
	public const string NoAds = "NoAds";
}
