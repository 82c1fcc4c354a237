/*
 * Logs in asking for publish permission if not yet logged in, stores the login and permission
 * results in gameConfigs, and posts the store link only when publishing was granted.
 */
using System;
using UnityEngine;

public class Facebook_Temp : MonoBehaviour
{
	public static Facebook_Temp fbTemp;

	void Awake()
	{
		fbTemp = this;
	}

	public void CallFBLogin()
	{
		if (!gameConfigs.isLoggedInOnFacebook)
		{
			string[] granted = Facebook.login("publish_actions");
			gameConfigs.isLoggedInOnFacebook = granted.Length > 0;
			gameConfigs.hasPublishPermissions = Array.IndexOf(granted, "publish_actions") >= 0;
		}
		if (gameConfigs.hasPublishPermissions)
			Facebook.post("market://details?id=" + gameConfigs.APP_ID, gameConfigs.completionHandler);
	}
}
