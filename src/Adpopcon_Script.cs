/*
 * Handles GetGold messages, such as the ones Adpopcon_Listener sends, by adding the amount to
 * Game_Script's GEM, saving, and showing reward feedback. In TestMode an on-screen AD button opens
 * the offerwall.
 */
using UnityEngine;

public class Adpopcon_Script : MonoBehaviour {

    public bool TestMode;

	void Start ()
    {
	
	}

    void GetGold(int getgoldint)
    {
        Game_Script.instance.GEM += getgoldint;
        Game_Script.instance.PLAYDATASAVE();
        RewardManager.instance.GetData("FREE GEM : +" + getgoldint);
        DebugManager.instance.GetData("FREE GEM : +" + getgoldint);
        EffectManager.instance.AudioPlay(1);
        EffectManager.instance.SystemMessage("GET " + getgoldint + " GEM", 1);
    }
    void OnGUI()
    {
        if (TestMode)
        {
            if (GUI.Button(new Rect(0, 0, 100, 100), "AD"))
            {
                ViewFreeShop();
            }
        }
    }

    
    void ViewFreeShop()
    {
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Adpopcorn.openOfferwall();
    }
}
