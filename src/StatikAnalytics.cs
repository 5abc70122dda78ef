using UnityEngine;

public class StatikAnalytics : MonoBehaviour{
	/// <summary>
	/// Set by reklam.Start in the menu and read by key.Start during play.
	/// </summary>
	public static GoogleAnalyticsV4 googleAnalytics;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
