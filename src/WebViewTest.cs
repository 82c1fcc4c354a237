/*
 * Opens the more-games or exit-page link from LoadXML in an Android web view, or hides it, through
 * static Java calls; either page sets the showing flag.
 */
using UnityEngine;

public class WebViewTest : MonoBehaviour
{
	public static WebViewTest instance;
	public static bool isMoreGamesShowing;
	AndroidJavaClass activity = new AndroidJavaClass("com.example.passmsg.MainActivity");

	void Awake()
	{
		instance = this;
	}

	public void showMoreGames()
	{
		showWebView(LoadXML.moreGamesLink);
	}

	public void showExitPage()
	{
		showWebView(LoadXML.exitPageLink);
	}

	public void hideWebView()
	{
		activity.CallStatic("hideWebView");
		isMoreGamesShowing = false;
	}

	void showWebView(string url)
	{
		activity.CallStatic("showWebView", url);
		isMoreGamesShowing = true;
	}
}
