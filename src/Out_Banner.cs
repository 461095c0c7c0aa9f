/*
 * On start, calls hideBanner(false) on the AdMob banner, but only when the "ad" preference is 0.
 */
using UnityEngine;

public class Out_Banner : MonoBehaviour {

	void Start () 
    {
        if (PlayerPrefs.GetInt("ad") == 0)
        {
			Prime31.AdMobAndroid.hideBanner(false);
        }
	}
}
