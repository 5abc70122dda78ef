// Stand-in for the GoogleAnalyticsV4 analytics plug-in, whose server can't be had: it prints each hit.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession() => Debug.Log("Analytics: session start");
    public void LogScreen(string title) => Debug.Log("Analytics: screen " + title);
}
