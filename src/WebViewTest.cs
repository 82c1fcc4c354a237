using UnityEngine;

public class WebViewTest : MonoBehaviour
{
	public static WebViewTest mee;
	public static bool ismoreGamesShowing;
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

	public void hidWebView()
	{
		activity.CallStatic("hideWebView");
		ismoreGamesShowing = false;
	}

	void showWebView(string url)
	{
		activity.CallStatic("showWebView", url);
		ismoreGamesShowing = true;
	}
}
