// Stand-ins for the AdMob, Chartboost and Flurry plug-ins: no ad network; each ad is printed and its events arrive on a later frame.
using System;
using System.Collections;
using UnityEngine;

namespace Prime31
{
	public static class AdMobAndroid
	{
		static bool loaded;
		/// <summary>
		/// Does nothing in this stub, whereas the real plug-in initializes AdMob with the publisher
		/// id.
		/// </summary>
		public static void init(string publisherId) { }
		public static void requestInterstital(string adUnitId)
		{
			Debug.Log("AdMob: interstitial requested for " + adUnitId);
			if (string.IsNullOrEmpty(adUnitId))
				Application.Later(0, () => AdMobAndroidManager.failedToReceiveAdEvent?.Invoke("no ad unit id"));
			else
				Application.Later(0, () => { loaded = true; AdMobAndroidManager.interstitialReceivedAdEvent?.Invoke(); });
		}
		public static void displayInterstital()
		{
			if (!loaded)
			{
				Debug.Log("AdMob: no interstitial loaded");
				return;
			}
			loaded = false;
			Debug.Log("AdMob: interstitial shown; the user closes it");
			Application.Later(0, () => AdMobAndroidManager.interstitialDismissingScreenEvent?.Invoke());
		}
	}

	public static class AdMobAndroidManager
	{
		public static Action<string> failedToReceiveAdEvent;
		public static Action interstitialReceivedAdEvent, interstitialDismissingScreenEvent;
	}

	public static class ChartboostAndroid
	{
		public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { }
		public static void cacheInterstitial(string location) { Application.Later(0, () => ChartboostAndroidManager.didCacheInterstitialEvent?.Invoke(location)); }
		public static void showInterstitial(string location)
		{
			Debug.Log("Chartboost: interstitial shown at " + location);
			Application.Later(0, () => ChartboostAndroidManager.didFinishInterstitialEvent?.Invoke(location));
		}
	}

	public static class ChartboostAndroidManager
	{
		public static Action<string> didCacheInterstitialEvent, didFinishInterstitialEvent;
	}

	public static class FlurryAndroid
	{
		public static void logEvent(string eventName) { Debug.Log("Flurry: " + eventName); }
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			if (obj is IDictionary)
				foreach (DictionaryEntry entry in (IDictionary)obj)
					Debug.Log(entry.Key + ": " + entry.Value);
			else if (obj is IList)
				foreach (object item in (IList)obj)
					Debug.Log(item);
			else
				Debug.Log(obj);
		}
	}
}
