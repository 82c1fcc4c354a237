/*
 * Loads the XML config at path once, when the component wakes, into static fields that other
 * classes read, such as WebViewTest's links. Each setting is the trimmed text of the root's child
 * element with that name. Each page's action list is the trimmed text of that page element's
 * children, in order.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LoadXML : MonoBehaviour
{
	/// <summary>
	/// Set this before the component is added, since Awake reads it at once.
	/// </summary>
	public static string path = "config.xml";
	public static bool ForMobile, popUpRequire;
	public static string ADMOB_ID, CHARTBOOST_ID, CHARTBOOST_ID2, imgPromoPath, imgPromoLinkTo, imgLinkTo, moreGamesLink, exitPageLink;
	public static int AdmobTimer, AdmobMaxReq;
	public static string MENU_page = "Menu", INGAME_page = "InGame", LEVELCOMPLETE_page = "LevelComplete", LEVELFAIL_page = "LevelFail";
	public static string ACTION_Admob = "Admob", ACTION_Chart = "Chartboost", ACTION_Rate = "Rate", ACTION_Promo = "Promo";
	public static List<string> MENU_actions, INGAME_actions, LEVELCOMPLETE_actions, LEVELFAIL_actions;
	XmlElement config;

	void Awake()
	{
		XmlDocument xml = new XmlDocument();
		xml.Load(path);
		config = xml.DocumentElement;
		ForMobile = bool.Parse(read("ForMobile"));
		popUpRequire = bool.Parse(read("popUpRequire"));
		ADMOB_ID = read("ADMOB_ID");
		CHARTBOOST_ID = read("CHARTBOOST_ID");
		CHARTBOOST_ID2 = read("CHARTBOOST_ID2");
		AdmobTimer = int.Parse(read("AdmobTimer"));
		AdmobMaxReq = int.Parse(read("AdmobMaxReq"));
		imgPromoPath = read("imgPromoPath");
		imgPromoLinkTo = read("imgPromoLinkTo");
		imgLinkTo = read("imgLinkTo");
		moreGamesLink = read("moreGamesLink");
		exitPageLink = read("exitPageLink");
		MENU_actions = actions(MENU_page);
		INGAME_actions = actions(INGAME_page);
		LEVELCOMPLETE_actions = actions(LEVELCOMPLETE_page);
		LEVELFAIL_actions = actions(LEVELFAIL_page);
	}

	string read(string setting)
	{
		// A missing element makes config[setting] null and throws. bool.Parse and int.Parse also
		// throw on text such as yes or 1.5.
		return config[setting].InnerText.Trim();
	}

	List<string> actions(string page)
	{
		List<string> list = new List<string>();
		foreach (XmlNode action in config[page].ChildNodes)
			list.Add(action.InnerText.Trim());
		return list;
	}
}
