using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class OBRETOAdsStatic : MonoBehaviour {

    /// <summary>
    /// Holds the single surviving OBRETOAds instance. It stays null until that instance's Start
    /// runs.
    /// </summary>
    public static OBRETOAds OBRETOAds;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
