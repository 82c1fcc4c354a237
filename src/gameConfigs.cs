/*
 * Runs a Unity behaviour that persists across scenes, sets up ad, rate-prompt and event hooks on
 * mobile builds, and plays the action list configured in LoadXML for each page that the game
 * reports through runActions. Interstitials follow a request, receive and dismiss cycle, and the
 * failure and dismiss callbacks request a new ad 40 seconds later. showAdMobAd limits how often
 * ads appear, based on the time since the last show and the NoAds preference. An optional promo
 * image is downloaded once at start, shown on level-complete and level-fail pages, and opens a
 * link when tapped.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Prime31;
using System.Runtime.InteropServices;
using System.Text;

namespace NativeDialogModes
{
	/// <summary>
	/// Members are numbered from 1, so a default eModes value of 0 matches neither member.
	/// </summary>
	public enum eModes
	{
		WEBVIEW_DIALOG_MODE = 1,
		FAST_APP_SWITCH_SHARE_DIALOG = 2
	}
}

public class gameConfigs : MonoBehaviour 
{
	
	public static bool isLoggedInOnFacebook;
	public static bool hasPublishPermissions;
	string action= string.Empty;
	
	public static bool rateClickedOnce;
	public static bool promoteClickOnce;
	public static gameConfigs instance;
	
	private static AndroidJavaObject pushwoosh;
	static bool mgClickedOnce;
	static bool FbClickedOnce;
	static bool buyProClickedOnce;
	static bool gamePromoClickedOnce;
	static bool gamePromoClickedOnce2;
	/// <summary>
	/// Counts every showAdMobAd call that passes the timer check, whether AdMob or Chartboost ends
	/// up shown.
	/// </summary>
	public static int adMobsCount=0;
	public static bool AdmobReady=false;
	public static bool  rated;
	public static bool  backClicked;
	/// <summary>
	/// Starting at -120 means the timer check in showAdMobAd passes from launch whenever AdmobTimer
	/// is below 120; with a timer of 60, for example, the first ad can show at once.
	/// </summary>
	public static float adShownAt =-120;
	public static string APP_ID ="com.daldalor.trainsimulator3d";
	GameObject promoImg;
	private	 int k;
	
	void Awake()
	{
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// The object survives scene loads, and instance points to the latest one to wake.
		DontDestroyOnLoad(gameObject);
		instance=this;
	}
	
	void Start()
	{
		// Plugin setup and event hooks run only on mobile builds, while the PlayerPrefs defaults
		// and the popup load below run on every platform.
		if( LoadXML.ForMobile)
		{
			
	 		AdMobAndroid.init("pub-0000000000000000" );
     		// Only the first interstitial is requested here; later requests come from loadNextAd
     		// after a failure or a dismissal.
     		AdMobAndroid.requestInterstital( LoadXML.ADMOB_ID );
			
      		
			AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
			AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
			AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
			
			
			ChartboostAndroid.init(LoadXML.CHARTBOOST_ID,LoadXML.CHARTBOOST_ID2,true);
			ChartboostAndroid.cacheInterstitial("splash-screen");
			ChartboostAndroidManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
			ChartboostAndroidManager.didFinishInterstitialEvent += didFinishInterstitialEvent;
			
			
			RateMeListener.OnRateClickedEvent += OnRateClicked;
       		RateMeListener.OnRemindMeClickedEvent += OnRemindMeClicked;
			
			// The remind-me delay is one second, given as TicksPerSecond ticks.
			RateMe.setRemindMeDelay( new TimeSpan( TimeSpan.TicksPerSecond ) );
			
		}
		
		// Defaults are written only when a key is absent, so values saved earlier survive
		// restarts.
		if(!PlayerPrefs.HasKey("newgamename")){
			PlayerPrefs.SetString("newgamename" ,"somegame");
		}
		if(!PlayerPrefs.HasKey("oldgames")){
			PlayerPrefs.SetString("oldgames" ,"alloldgames");
		}
		
			// Ad code compares NoAds only against the string "true", so any other stored value
			// leaves ads on.
			if(!PlayerPrefs.HasKey(gameEnum.NoAds))
				PlayerPrefs.SetString(gameEnum.NoAds ,"false");
				
				
				
		Debug.Log(LoadXML.popUpRequire);
		if(LoadXML.popUpRequire){
			Debug.Log("Loaded Small Adss");
			StartCoroutine(LoadPopup());
		}
		else{
			Debug.Log("Small Ad is Off");
		}
		
		
	}
	void runloc()
	{
			PushNotificationsAndroid.pushwoosh.Call("scheduleLocalNotification","testing code..",10);
	}
	
	void ResetAllPlayerPrefs(){
		
		}
	void UnlockAllPlayerPrefs(){
		
		}
	
	private void didCacheInterstitialEvent( string location )
	{
		Debug.Log( "didCacheInterstitialEvent: " + location );
	}
	private void didFinishInterstitialEvent(string param)
	{
	Debug.Log("didFinishInterstitialEvent: " + param);
	}
	/// <summary>
	/// Clears the once-only click flags; promoteClickOnce is not among them, so it stays set after
	/// its first use.
	/// </summary>
	public static void resetAll()
	{
		rateClickedOnce = false;
		mgClickedOnce=false;
		FbClickedOnce = false;
		buyProClickedOnce =false;
		gamePromoClickedOnce = false;
		gamePromoClickedOnce2 = false;
		
	}
	
	//FB
	public static void postOnFacebook(){
		Facebook_Temp.fbTemp.CallFBLogin();
	}
	/// <summary>
	/// Logs error as an error when it is non-null; otherwise dumps result through Utils.logObject.
	/// </summary>
	public static void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.LogError( error );
			
		}
		else
		{
			Utils.logObject( result );
		}
	}
	
	
	
	//REDIRECTION TO LINKS
	
	
	
	
	public static void moreGames()
	{
		if(mgClickedOnce){
		
		}
		else{
			WebViewTest.instance.showMoreGames();
		}
	}
	
	/// <summary>
	/// Opens the store page on the first call only, until resetAll clears rateClickedOnce.
	/// </summary>
	public static void rateUs()
	{
		if(rateClickedOnce){}
		else{
			Application.OpenURL("market://details?id=com.daldalor.trainsimulator3d");
			rateClickedOnce=true;
		}
	}
	
	public static void buyPro()
	{
		if(buyProClickedOnce){}
		else{
			Application.OpenURL("market://details?id=com.daldalor.trainsimulator3d");
			buyProClickedOnce=true;
		}
	
	}
	
	/// <summary>
	/// Opens LoadXML.imgLinkTo once; later calls do nothing.
	/// </summary>
	public static void promoUs()
	{
		if(promoteClickOnce){}
		else{
			
			Application.OpenURL(LoadXML.imgLinkTo);
			promoteClickOnce=true;
		}
	}
	
	
	//ADDSS
	
	
	void failedToReceiveAdEvent( string error )
	{
		// A failed request marks no ad as ready and schedules a retry 40 seconds later.
		AdmobReady=false;
		Invoke("loadNextAd",40);
		Debug.Log( "failedToReceiveAdEvent: " + error );
	}
	
	void interstitialDismissingScreenEvent()
	{
		// The next interstitial is requested 40 seconds after the shown one closes.
		Invoke("loadNextAd",40);
	}
	void interstitialReceivedAdEvent()
	{
		AdmobReady=true;
		Debug.Log( "interstitialReceivedAdEvent" );
	}
	/// <summary>
	/// Invoke reaches this method by its name string, so renaming it would stop retries without any
	/// compile error.
	/// </summary>
	void loadNextAd()
	{
		AdMobAndroid.requestInterstital( LoadXML.ADMOB_ID );
		print("after 30sec. request for next add..");
	}
	
	
	void showAdMobAd()
	{
		Debug.Log("---------------- showAdmobAd ------------------");
		Debug.Log("---time::::" +Time.time+"---- delay time----"+(adShownAt + LoadXML.AdmobTimer));
		// With a timer of 60 and the last show at 100, a call at 150 only logs, while a call at
		// 161 goes on to show an ad.
		if(Time.time > adShownAt + LoadXML.AdmobTimer && PlayerPrefs.GetString(gameEnum.NoAds) != "true")
		{
			
			// Past AdmobMaxReq attempts every show goes to Chartboost. adShownAt is then never
			// reset, so each later call made with the timer elapsed shows Chartboost.
			if(adMobsCount > LoadXML.AdmobMaxReq)
			{
				ChartboostAndroid.showInterstitial("splash-screen");
				
			}
			else
			{
				Debug.Log("------------ show ad from game configs --------------");
				
					// The time is stamped before the ad is displayed, so the next wait counts from
					// this show.
					adShownAt = Time.time;
					AdMobAndroid.displayInterstital();
					if(Analytics.Instance)
					{
					Analytics.gua.sendEventHit("pages","Admobt displayedInterstital",null,-1);
					}
					
					
				
			}
			adMobsCount++;
			print("adMobsCount"+adMobsCount);
			
			
			
		}
		else{
			Debug.Log("----------- ad display timeer is low so dont display");
		}
	}
	
	void Update()
	{
		// A release of the primary button ends a tap, which checkPromoTap tests against the promo
		// image.
		if(Input.GetMouseButtonUp(0))
		{
			checkPromoTap(Input.mousePosition);
		}
		checkBackKey();
	}
	
	void checkBackKey(){
		// On Android, Escape is the back button. It closes the more-games view if it is open,
		// otherwise it calls showExitPage.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("unity Clicked...onEscp");
			backClicked=true;
			if(WebViewTest.isMoreGamesShowing){
				Debug.Log("unity Hidinggg clicked hidWebView");
				WebViewTest.instance.hideWebView();
			}else{
				Debug.Log("unity EEEEEEEEEEEEEscape clicked");
				WebViewTest.instance.showExitPage();
			}
			
				
		}
	}
	
	
////////  rate check 
	
	 public void OnRateClicked()
    {
		// Clears the backClicked flag that checkBackKey set.
		backClicked=false;
        Debug.Log( "RateMePluginExample - Rate button clicked" );
    }
    
	
	
    // Called when the "Remind Me" button is clicked
    public void OnRemindMeClicked()
    {
		
        Debug.Log( "Rate RemindMe button clicked backClicked"+backClicked.ToString() );
		backClicked=false;
    }
	
	
	
	void OnDisable(){
		// Running resetAll when the object is disabled lets the store links open again after a
		// restart.
		resetAll();
	}
	
	
/// <summary>
/// Compares action against the four page names from LoadXML. Each known page runs its configured
/// action list, logs the page to Flurry and, when an Analytics instance exists, to analytics, and
/// then shows, moves or hides the promo image. Non-mobile builds return before any of this.
/// </summary>
public void runActions(string action,int levelNo){
	
	if(!LoadXML.ForMobile)
	{
	print("runActions..You Don't Have Mobile..?"+action);
	return;	
	}
	print("Unittyy Running ADActions"+action);
	
		if(action==LoadXML.MENU_page){
			loadActions(LoadXML.MENU_actions);
			FlurryAndroid.logEvent("Menu");
			if(Analytics.Instance)
			{
			Analytics.gua.sendEventHit("pages","Menu",null,-1);
			}
			if(promoImg != null){promoImg.SetActive(false);}
			
		
		} else if (action==LoadXML.INGAME_page){
			print("prirovex InGame request Add..");
			// In-game and level-complete events are logged with a fixed 1, while level-fail events
			// use levelNo.
			FlurryAndroid.logEvent("InGame "+1);
			if(Analytics.Instance)
			{
			Analytics.gua.sendEventHit("pages","InGame "+1,null,-1);
			}
			
			loadActions(LoadXML.INGAME_actions);
			// Calls the static hideLayout method on the Android activity class for in-game,
			// level-complete and level-fail pages.
			AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("hideLayout");
			
			
			if(promoImg != null){promoImg.SetActive(false);}
		} else if (action==LoadXML.LEVELCOMPLETE_page){
			loadActions(LoadXML.LEVELCOMPLETE_actions);
			FlurryAndroid.logEvent("LevelComplete "+1);
			if(Analytics.Instance)
			{
			Analytics.gua.sendEventHit("pages","LevelComplete "+1,null,-1);
			}
			if(promoImg != null){
				promoImg.SetActive(true);
				// GUITexture positions are in viewport coordinates, so x and y are fractions of
				// the screen, and z orders drawing.
				promoImg.transform.position = new Vector3(0.46f, 0.57f,20);
				}
			// On the Menu scene the image is hidden again straight after being shown.
			if(Application.loadedLevelName == "Menu"){
				if(promoImg != null)
				{promoImg.SetActive(false);}
				}
				AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("hideLayout");
			
		} else if(action==LoadXML.LEVELFAIL_page){
			loadActions(LoadXML.LEVELFAIL_actions);
			FlurryAndroid.logEvent("LevelFail "+levelNo);
			if(Analytics.Instance)
			{
			Analytics.gua.sendEventHit("pages","LevelFail "+levelNo,null,-1); 
			
			}
				
			if(promoImg != null){
				promoImg.SetActive(true);
				promoImg.transform.position = new Vector3(0.1f, 0.29f, 20);
				}
			
				AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jc.CallStatic("hideLayout");
		}	
		else
		{
					// Unknown page names run no actions and are only logged.
					FlurryAndroid.logEvent("Action_"+action+"_"+1);
						if(Analytics.Instance)
						{
						Analytics.gua.sendEventHit("Action ",action,null,-1); 
						}
					}
		
	}
	
	/// <summary>
	/// Runs the named actions in list order and skips names that match no LoadXML action constant;
	/// the fields k and action hold the loop state.
	/// </summary>
	private void loadActions(List<string> allActions){
		
		for(k=0;k<allActions.Count;k++)
		{
			action=allActions[k];
			
			Debug.Log("unity Run Action****************"+action);
			print("chart boost should come 1.................."+Menu.showedtimes);
			if(action==LoadXML.ACTION_Admob)
				{
				
					showAdMobAd();
				}
				else if(action==LoadXML.ACTION_Chart)
				{
					// Chartboost shows only from the third Menu show onward, because showedtimes
					// must exceed 2.
					if(Menu.showedtimes>2 && PlayerPrefs.GetString(gameEnum.NoAds) != "true")
					{
					ChartboostAndroid.showInterstitial("splash-screen");
					print("chart boost should come 2.................."+Menu.showedtimes);
					}
					
				}
				else if(action==LoadXML.ACTION_Rate)
				{
					RateMe.askToRate(APP_ID, "Congratulationsss..", "Please rate 3D BALL BALANCE and Play Next Level!", "Rate", null, "Cancle");
				}
				else if(action==LoadXML.ACTION_Promo)
				{
					print("can load Promo Img");
					
					
					// Each promo action creates a new copy of the PromoSet resource.
					Instantiate(Resources.Load("PromoSet"));
					
					
				}
				
		}
	}
	
	/// <summary>
	/// Downloads the image at imgPromoPath once. On success it builds a hidden GUITexture object
	/// that survives scene loads and is stored in promoImg. On failure promoImg stays null, so
	/// every promo step guarded by a null check is skipped.
	/// </summary>
	IEnumerator LoadPopup () {
		Debug.Log ("----- IEnumerator LoadImage----:imgg");
		Debug.Log(LoadXML.imgPromoPath);
    	WWW www = new WWW(LoadXML.imgPromoPath);
		yield return www;
		if (www.error == null){
	    	
			
			promoImg = new GameObject();
	    	DontDestroyOnLoad(promoImg);
			promoImg.AddComponent("GUITexture");
			// Zero scale lets pixelInset alone set the on-screen size, a square 28% of the screen
			// height; a screen 1080 pixels tall gives 302.4 pixels.
			promoImg.transform.localScale = Vector3.zero;
			
			promoImg.guiTexture.pixelInset = new Rect(0, 0,Screen.height*0.28f, Screen.height*0.28f);
			promoImg.transform.position = new Vector3(0.1f, 0.29f, 11);
			promoImg.guiTexture.texture = www.texture;
			promoImg.SetActive(false);
			
    		}
    
		else{
				print("prirovex popup png NOT loaded=");
			}
			
		
	}	
	
	
	
void OnLevelWasLoaded(int level) {
	
  // The image is hidden in the Loading, Menu and game scenes, while other scenes keep whatever
  // state it had.
  if(Application.loadedLevelName == "Loading"
  ||Application.loadedLevelName == "Menu"
  ||Application.loadedLevelName == "game")
  {
	  	if(promoImg != null){promoImg.SetActive(false);}
  }
  
  
  
}
	
	
	
	private void checkPromoTap(Vector2 position)
	{
		// Opens the promo link only when the image exists, has a GUITexture, is active and
		// contains the tap point.
		if(promoImg)
		if(promoImg.guiTexture)
		if(promoImg.activeInHierarchy)
		if(promoImg.guiTexture.GetScreenRect().Contains(position))
		{
				Analytics.gua.sendEventHit ("pages", "popupadclick", null, -1);
				Application.OpenURL(LoadXML.imgPromoLinkTo);
		}
		
	}
}
