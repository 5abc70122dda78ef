/*
 * Loads a full-screen AdMob interstitial once at startup and shows either it or a Unity Ads
 * placement whenever TamSayfaReklam is called. Each request first posts GameName to a config
 * server, and the reply text picks the network. For the mixed modes, a PlayerPrefs flag switches
 * between the two networks on each call. One instance survives scene loads and is reached through
 * OBRETOAdsStatic.OBRETOAds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class OBRETOAds : MonoBehaviour {

    /// <summary>
    /// AdMob interstitial created in Start. It must exist before TamSayfaReklam runs, because every
    /// branch that shows AdMob polls it.
    /// </summary>
    InterstitialAd reklamObjesi;

    public string AdmobTamKey;
    public string UnityGameId;
    public string GameName;
    /// <summary>
    /// When true, Start requests one ad as soon as setup is done.
    /// </summary>
    public bool BaslangicReklam = false;

    // Use this for initialization
    void Start () {
        // The first instance becomes the shared one and survives scene loads. Any later copy
        // destroys its own object and stops there.
        if(OBRETOAdsStatic.OBRETOAds == null)
        {
            OBRETOAdsStatic.OBRETOAds = this.gameObject.GetComponent<OBRETOAds>();
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }

        // The interstitial is built before the AdClosed subscription and the first load, since
        // both act on it.
        reklamObjesi = new InterstitialAd(AdmobTamKey);
        Advertisement.Initialize(UnityGameId);
        // Loads a fresh ad after each close, so the next IsLoaded poll can succeed.
        reklamObjesi.AdClosed += YeniReklamAl;
        YeniReklamAl(null, null);


        if (BaslangicReklam)
            TamSayfaReklam();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Each call starts its own coroutine with its own server request, so two quick calls can show
    /// two ads.
    /// </summary>
    public void TamSayfaReklam()
    {
        StartCoroutine(ReklamiGoster());
    }

    IEnumerator ReklamiGoster()
    {
        // Posts the command field and GameName as a form. The returned text alone decides which
        // branch runs.
        WWWForm formd = new WWWForm();
        formd.AddField("komut", "Ads");
        formd.AddField("id", "" + GameName);
        string urld = "http://www.adsconfig.example/OBRETOAds.php";
        WWW w = new WWW(urld, formd);

        yield return w;
        Debug.Log(w.text);

        // Only the texts "0" to "6" match. Any other reply, including an empty one from a failed
        // request, shows nothing.
        switch (w.text)
        {
            case "0":
                Debug.Log("Sadece admob");
                // Polls every 0.4 seconds with no time limit. If the ad never loads, the coroutine
                // waits forever.
                while (!reklamObjesi.IsLoaded())
                {
                    yield return new WaitForSeconds(0.4f);
                }
                
                reklamObjesi.Show();
                // A new load is requested right after Show, on top of the one AdClosed will
                // request.
                YeniReklamAl(null, null);
                break;
            case "1":
                Debug.Log("Sadece Unity kısa");
                while (!Advertisement.IsReady() || !Advertisement.isInitialized)
                {
                    yield return new WaitForSeconds(0.4f);
                }
                
                Advertisement.Show("defaultZone");
                break;
            case "2":
                Debug.Log("admob ve unity kısa");
                // Alternates networks through the "reklam" key. A missing key reads as 0, so the
                // first call shows Unity. For example, reklam=0 shows Unity and sets 1; the next
                // call shows AdMob and sets 0.
                if(PlayerPrefs.GetInt("reklam") == 1)
                {

                    //admob
                    while (!reklamObjesi.IsLoaded())
                    {
                        yield return new WaitForSeconds(0.4f);
                    }
                    
                    reklamObjesi.Show();
                    PlayerPrefs.SetInt("reklam", 0);
                    YeniReklamAl(null, null);
                }
                else
                {
                    while (!Advertisement.IsReady() || !Advertisement.isInitialized)
                    {
                        yield return new WaitForSeconds(0.4f);
                    }

                    Advertisement.Show("defaultZone");
                    PlayerPrefs.SetInt("reklam", 1);
                }
                break;
            case "3":
                Debug.Log("unity kısa ve admob");
                // Same alternation as case "2", but reklam=1 picks Unity here instead of AdMob.
                if (PlayerPrefs.GetInt("reklam") == 1)
                {
                    while (!Advertisement.IsReady() || !Advertisement.isInitialized)
                    {
                        yield return new WaitForSeconds(0.4f);
                    }

                    Advertisement.Show("defaultZone");
                    PlayerPrefs.SetInt("reklam", 0);
                }
                else
                {
                    //admob
                    while (!reklamObjesi.IsLoaded())
                    {
                        yield return new WaitForSeconds(0.4f);
                    }
                    
                    reklamObjesi.Show();
                    YeniReklamAl(null, null);
                    PlayerPrefs.SetInt("reklam", 1);
                }
                break;
            case "4":
                Debug.Log("Sadece Unity Uzun");
                // Cases "4" to "6" use the "rewardedVideoZone" placement and check readiness for
                // that placement. The earlier cases use "defaultZone".
                while (!Advertisement.IsReady("rewardedVideoZone") || !Advertisement.isInitialized)
                {
                    yield return new WaitForSeconds(0.4f);
                }

                Advertisement.Show("rewardedVideoZone");
                break;
            case "5":
                Debug.Log("admob ve unity uzun");
                if (PlayerPrefs.GetInt("reklam") == 1)
                {
                    while (!reklamObjesi.IsLoaded())
                    {
                        yield return new WaitForSeconds(0.4f);
                    }
                    
                    reklamObjesi.Show();
                    PlayerPrefs.SetInt("reklam", 0);
                    YeniReklamAl(null, null);
                }
                else
                {
                    while (!Advertisement.IsReady("rewardedVideoZone") || !Advertisement.isInitialized)
                    {
                        yield return new WaitForSeconds(0.4f);
                    }

                    Advertisement.Show("rewardedVideoZone");
                    PlayerPrefs.SetInt("reklam", 1);
                }
                break;
            case "6":
                Debug.Log("unity uzun ve admob");
                if (PlayerPrefs.GetInt("reklam") == 1)
                {
                    while (!Advertisement.IsReady("rewardedVideoZone") || !Advertisement.isInitialized)
                    {
                        yield return new WaitForSeconds(0.4f);
                    }

                    Advertisement.Show("rewardedVideoZone");
                    PlayerPrefs.SetInt("reklam", 0);
                }
                else
                {
                    while (!reklamObjesi.IsLoaded())
                    {
                        yield return new WaitForSeconds(0.4f);
                    }
                    
                    reklamObjesi.Show();
                    YeniReklamAl(null, null);
                    PlayerPrefs.SetInt("reklam", 1);
                }
                break;

        }

    }

    /// <summary>
    /// Its parameters match an EventHandler, so it works as the AdClosed handler and can also be
    /// called directly with nulls.
    /// </summary>
    public void YeniReklamAl(object sender, System.EventArgs args)
    {
        AdRequest request = new AdRequest.Builder().Build();
        reklamObjesi.LoadAd(request);
    }
}
