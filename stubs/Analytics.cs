// Stand-in for the analytics plug-in: each event hit is printed, nothing is sent.
using UnityEngine;

public class Analytics : MonoBehaviour
{
	public static Analytics Instance;
	public static readonly Tracker gua = new Tracker();

	void Awake()
	{
		Instance = this;
	}

	public class Tracker
	{
		public void sendEventHit(string category, string action, string label, int value) { Debug.Log("Analytics: " + category + "/" + action + "/" + label + " " + value); }
	}
}
