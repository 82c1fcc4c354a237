// Stand-in for the push plug-in: its Android object, whose calls the engine stand-in prints.
using UnityEngine;

public static class PushNotificationsAndroid
{
	public static AndroidJavaObject pushwoosh = new AndroidJavaObject("pushwoosh");
}
