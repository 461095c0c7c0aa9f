/*
 * On start, hides the AdMob banner by calling hideBanner(true).
 */
using UnityEngine;

public class Hide_Banner : MonoBehaviour {

	void Start ()
    {
        Prime31.AdMobAndroid.hideBanner(true);
	}
}
