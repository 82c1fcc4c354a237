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
		if (!gameConfigs.isLoggedinOnFacebook)
		{
			string[] granted = Facebook.login("publish_actions");
			gameConfigs.isLoggedinOnFacebook = granted.Length > 0;
			gameConfigs.haspublishpermissions = Array.IndexOf(granted, "publish_actions") >= 0;
		}
		if (gameConfigs.haspublishpermissions)
			Facebook.post("market://details?id=" + gameConfigs.APP_ID, gameConfigs.completionHandler);
	}
}
