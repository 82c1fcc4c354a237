using UnityEngine;

public class WebViewTest : MonoBehaviour
{
	public static WebViewTest mee;
	public static bool isMoreGamesShowing;
	AndroidJavaClass activity = new AndroidJavaClass("com.example.passmsg.MainActivity");

	void Awake()
	{
		mee = this;
	}

	public void myStart()
	{
		showWebView(LoadXML.moreGamesLink);
	}

	public void myStart2()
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
