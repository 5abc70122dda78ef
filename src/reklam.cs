/*
 * Starts the analytics session for the main menu and shows the ad panel on every third menu start,
 * using a counter kept in PlayerPrefs.
 */
using UnityEngine;

public class reklam : MonoBehaviour {


float reklamgosterme;
public GameObject reklamobj;
public GameObject carpi;
void Start () {

	StatikAnalytics.googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
	StatikAnalytics.googleAnalytics.StartSession();
	
	StatikAnalytics.googleAnalytics.LogScreen("Ana menu");
	
reklamgosterme = PlayerPrefs.GetFloat ("reklamgosterme");

// The counter cycles 0, 1, 2, then resets from 3 to 0, so the panel shows whenever it reads 0.
if (reklamgosterme == 0)
{
  reklamobj.active = true;
  reklamgosterme = 0;
  PlayerPrefs.SetFloat ("reklamgosterme", reklamgosterme);

}

reklamgosterme = PlayerPrefs.GetFloat ("reklamgosterme");
reklamgosterme = reklamgosterme + 1;

PlayerPrefs.SetFloat ("reklamgosterme", reklamgosterme);

if (reklamgosterme == 3)
{
	PlayerPrefs.SetFloat ("reklamgosterme", 0);
}
	
}

// Update is called once per frame
void Update () {
	
	
}

/// <summary>
/// Hides the ad panel.
/// </summary>
public void kapa()
{
	reklamobj.active = false;
}

public void reklamac()
{
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.HorrorCity");
}

}
