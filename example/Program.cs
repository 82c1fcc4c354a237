// The host's part: builds the scene, runs the frames and takes one typed command a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument, the config path defaults to src/config.xml.
		Build(args.Length > 0 ? args[0] : "src/config.xml");
		string line;
		// Each line is one command, read until end of input, when ReadLine returns null.
		while ((line = Console.ReadLine()) != null)
			Run(line);
		Application.Quit();
	}

	public static void Build(string config)
	{
		// This must be set before LoadXML is added, because AddComponent runs Awake at once and
		// Awake loads this file. LoadXML goes first so its static settings are filled before the
		// later components wake.
		LoadXML.path = config;
		GameObject scene = new GameObject("Scene");
		scene.AddComponent<LoadXML>();
		scene.AddComponent<Analytics>();
		scene.AddComponent<WebViewTest>();
		scene.AddComponent<Facebook_Temp>();
		scene.AddComponent<gameConfigs>();
		// One frame lets the active components run Start before the first command.
		Application.Frame();
	}

	public static void Run(string line)
	{
		string[] word = line.Split(' ');
		switch (word[0])
		{
			case "page": gameConfigs.instance.runActions(word[1], word.Length > 2 ? int.Parse(word[2]) : 1); break;
			case "wait":
				// Steps whole 0.05 s frames until the time has passed, so "wait 1" runs about 20
				// frames and fires anything that falls due meanwhile.
				for (float end = Time.time + float.Parse(word[1]); Time.time < end; )
					Application.Frame();
				break;
			case "tap":
				Input.Release(new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0));
				Application.Frame();
				break;
			case "back":
				Input.Press(KeyCode.Escape);
				Application.Frame();
				break;
			case "scene":
				Application.LoadLevel(word[1]);
				if (word[1] == "Menu")
					new GameObject("Menu").AddComponent<Menu>();
				Application.Frame();
				break;
			case "rate": gameConfigs.rateUs(); break;
			case "buypro": gameConfigs.buyPro(); break;
			case "promo": gameConfigs.promoUs(); break;
			case "moregames": gameConfigs.moreGames(); break;
			case "facebook": gameConfigs.postOnFacebook(); break;
			case "reset": gameConfigs.resetAll(); break;
			case "rate-button": RateMeListener.rateClicked(); break;
			case "remind-button": RateMeListener.remindMeClicked(); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}
}
