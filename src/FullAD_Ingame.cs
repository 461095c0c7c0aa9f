/*
 * Gates in-game interstitials by time and chance through a static instance. Ads stay off for
 * StartTimeAds seconds after start. Each ShowAds call while allowed rolls PersentAds percent to
 * display the loaded interstitial. It then disables further ads for StreamTimeAds seconds and
 * requests the next one.
 */
using UnityEngine;
using System.Collections;

public class FullAD_Ingame : MonoBehaviour {

    public static FullAD_Ingame instance;

    public int PersentAds;

    public string InterstitalADMOB;
    public string InterstitalADMOB_ios;

    string AdsUrl;

    bool ActiveAds;

    public float StartTimeAds;
    public float StreamTimeAds;

    void Awake()
    {
        instance = this;
        // AdsUrl is set in Awake so that it holds the unit ID before Start makes the first
        // request.
        AdsUrl = InterstitalADMOB;
    }

	void Start () 
    {
        StartCoroutine("StreamTimeActiveAds");
        RequsetAds();
	}

    public void RequsetAds()
    {
		Prime31.AdMobAndroid.requestInterstitial(AdsUrl);
    }
	
    public void ShowAds()
    {
        if (ActiveAds)
        {
            // The cooldown and the new request start whether or not this roll succeeds.
            if (Random.Range(0, 100) < PersentAds)
			     StartCoroutine("ReceiveAD");

            StartCoroutine("StreamTimeActiveAds_Interval");

            RequsetAds();
        }
    }

    IEnumerator StreamTimeActiveAds()
    {
        ActiveAds = false;

        yield return new WaitForSeconds(StartTimeAds);


        ActiveAds = true;

    }


    IEnumerator StreamTimeActiveAds_Interval()
    {
        ActiveAds = false;

        yield return new WaitForSeconds(StreamTimeAds);


        ActiveAds = true;

    }


    IEnumerator ReceiveAD()
    {
			while(!Prime31.AdMobAndroid.isInterstitialReady())
        {
            yield return null;
        }

        if (PlayerPrefs.GetInt("ad") == 0)
        {
			Prime31.AdMobAndroid.displayInterstitial();

        }

    }
}
