/*
 * Counts in a static field how many Menu components have started.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public static int showedtimes;

	void Start()
	{
		showedtimes++;
	}
}
