// Stand-in for the RateMe rating-dialog plug-in: the dialog is printed and the user's taps arrive through RateMeListener.
using System;
using System.Linq;
using UnityEngine;

public static class RateMe
{
	public static void setRemindMeDelay(TimeSpan delay) { }
	public static void askToRate(string appId, string title, string message, string rateButton, string remindButton, string cancelButton)
	{
		string[] buttons = new[] { rateButton, remindButton, cancelButton }.Where(b => b != null).ToArray();
		Debug.Log("RateMe dialog for " + appId + ": " + title + " " + message + " [" + string.Join("] [", buttons) + "]");
	}
}

public static class RateMeListener
{
	public static Action OnRateClickedEvent, OnRemindMeClickedEvent;
	public static void rateClicked() { OnRateClickedEvent?.Invoke(); }
	public static void remindMeClicked() { OnRemindMeClickedEvent?.Invoke(); }
}
