/*
 * Requests an interstitial at start and shows it once it is ready. It is skipped when the "ad"
 * preference is nonzero or this run's roll disables it. The very first run shows none; later runs
 * show one with a PersentAds percent chance.
 */
using UnityEngine;
using System.Collections;

public class FullAD : MonoBehaviour {

    public int PersentAds;
    public string InterstitalADMOB;
    public string InterstitalADMOB_ios;
	
    public bool ActiveAds;


    void CheckFirstAdmob()
    {
        if (PlayerPrefs.GetInt("FIRSTADMOB") == 0)
        {
            ActiveAds = false;
            PlayerPrefs.SetInt("FIRSTADMOB", 1);
        }
        else
        {
            // Integer Random.Range excludes the upper bound and yields 0 to 99. With PersentAds
            // 30, the values 0 through 29 enable the ad.
            if (Random.Range(0, 100) < PersentAds)
            {
                ActiveAds = true;
            }
            else
            {
                ActiveAds = false;
            }
        }
    }


    void Start()
    {
        ActiveAds = true;
        CheckFirstAdmob();		
			Prime31.AdMobAndroid.requestInterstitial(InterstitalADMOB);
        StartCoroutine("ReceiveAD");
    }


    IEnumerator ReceiveAD()
    {
			while(!Prime31.AdMobAndroid.isInterstitialReady())
        {
            yield return null;
        }

        if(PlayerPrefs.GetInt("ad") == 0 && ActiveAds == true)
        {
			Prime31.AdMobAndroid.displayInterstitial();
        }
    }
}
