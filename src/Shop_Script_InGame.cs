/*
 * Runs the in-game shop against Game_Script's GEM and GOLD fields instead of DataManager. Start
 * initializes GoogleIAB and queries four SKUs. purchase_inapp buys by index, BuySuccess credits
 * gems, and GetGold exchanges gems for gold. Start neither reads a saved tab nor calls SetUI, so
 * within this class the tab display changes only through SelectBtn.
 */
using UnityEngine;

public class Shop_Script_InGame : MonoBehaviour {

    public UISprite[] SPRITE_BTN;
    public GameObject[] UI_SHOP;
    /// <summary>
    /// Selected tab index; it starts at 0 because Start does not set it.
    /// </summary>
    int Shop_State;

    void Start()
    {      
        string StrPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

        GoogleIAB.init(StrPublicKey);
        // The SKU order matches purchase_inapp cases 0 to 3.
        string[] sku = { "com.cymelix.pixelheros.gempack1", "com.cymelix.pixelheros.gempack2", "com.cymelix.pixelheros.gempack3", "com.cymelix.pixelheros.gempack4" };
        GoogleIAB.queryInventory(sku);      
    }

    void SetUI()
    {
        // Clears every tab first; UI_SHOP needs at least SPRITE_BTN.Length entries.
        for (int i = 0; i < SPRITE_BTN.Length; i++)
        {
            SPRITE_BTN[i].color = Color.black;

            UI_SHOP[i].SetActive(false);
        }


        // Throws IndexOutOfRangeException if Shop_State is outside either array.
        SPRITE_BTN[Shop_State].color = Color.green;

        UI_SHOP[Shop_State].SetActive(true);
    }


    void purchase_inapp( int i)
    {
        // An index outside 0 to 3 starts no purchase.
        switch(i)
        {
            case 0:
                GoogleIAB.purchaseProduct("com.cymelix.pixelheros.gempack1");
                break;
                
            case 1:
                GoogleIAB.purchaseProduct("com.cymelix.pixelheros.gempack2");
                break;
                
            case 2:
                GoogleIAB.purchaseProduct("com.cymelix.pixelheros.gempack3");
                break;
                
            case 3:
                GoogleIAB.purchaseProduct("com.cymelix.pixelheros.gempack4");
                break;
        }
    }

    void FakeInApp()
    {
        EffectManager.instance.SystemMessage("ERROR 707", 1);
    }

    void BuySuccess(int itemnum)
    {
        // Credits 100, 550, 2400 or 6500 gems for packs 0 to 3. Any other index still saves and
        // plays sound 1.
        switch(itemnum)
        {
            case 0:
                Game_Script.instance.GEM += 100;
                RewardManager.instance.GetData("BUY GEM : +100");
                DebugManager.instance.GetData("BUY GEM : +100");
				EffectManager.instance.SystemMessage("GET 100 GEM", 1);
                break;
            case 1:
                Game_Script.instance.GEM += 550;
                RewardManager.instance.GetData("BUY GEM : +550");
                DebugManager.instance.GetData("BUY GEM : +550");
				EffectManager.instance.SystemMessage("GET 550 GEM", 1);
                break;
            case 2:
                Game_Script.instance.GEM += 2400;
                RewardManager.instance.GetData("BUY GEM : +2400");
                DebugManager.instance.GetData("BUY GEM : +2400");
				EffectManager.instance.SystemMessage("GET 2400 GEM", 1);
                break;
            case 3:
                Game_Script.instance.GEM += 6500;
                RewardManager.instance.GetData("BUY GEM : +6500");
                DebugManager.instance.GetData("BUY GEM : +6500");
				EffectManager.instance.SystemMessage("GET 6500 GEM", 1);
                break;
        }

        // One save covers whichever case ran.
        Game_Script.instance.PLAYDATASAVE();
		EffectManager.instance.AudioPlay(1);
    }

    void GetGold(int gold_num)
    {
        // Costs of 100, 500, 2000 or 5000 gems buy 500, 5000, 20000 or 50000 gold. Tier 0 gives 5
        // gold per gem and tiers 1 to 3 give 10. For example, 600 gems on option 1 leaves 100 gems
        // and adds 5000 gold.
        switch(gold_num)
        {
            case 0:
                // Because the check uses >=, an exact balance pays and leaves 0 gems.
                if (Game_Script.instance.GEM >= 100)
                {
                    Game_Script.instance.GEM -= 100;
                    Game_Script.instance.GOLD += 500;
                    // Saves right after both fields change, so the cost and the gain are stored
                    // together.
                    Game_Script.instance.PLAYDATASAVE();
                    RewardManager.instance.GetData("BUY GOLD : +500");
                    DebugManager.instance.GetData("BUY GOLD : +500");
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage("GET 500 GOLD", 1);
                }
                else
                {
                    // A short balance leaves GEM and GOLD unchanged and plays sound 2 with a type
                    // 2 message.
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage("NOT ENOUGH GEMS", 2);
                }
                break;
            case 1:
                if (Game_Script.instance.GEM >= 500)
                {
                    Game_Script.instance.GEM -= 500;
                    Game_Script.instance.GOLD += 5000;
                    Game_Script.instance.PLAYDATASAVE();
                    RewardManager.instance.GetData("BUY GOLD : +5000");
                    DebugManager.instance.GetData("BUY GOLD : +5000");
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage("GET 5000 GOLD", 1);
                }
                else
                {
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage("NOT ENOUGH GEMS", 2);
                }
                break;
            case 2:
                if (Game_Script.instance.GEM >= 2000)
                {
                    Game_Script.instance.GEM -= 2000;
                    Game_Script.instance.GOLD += 20000;
                    Game_Script.instance.PLAYDATASAVE();
                    RewardManager.instance.GetData("BUY GOLD : +20000");
                    DebugManager.instance.GetData("BUY GOLD : +20000");
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage("GET 20000 GOLD", 1);
                }
                else
                {
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage("NOT ENOUGH GEMS", 2);
                }
                break;
            case 3:
                if (Game_Script.instance.GEM >= 5000)
                {
                    Game_Script.instance.GEM -= 5000;
                    Game_Script.instance.GOLD += 50000;
                    Game_Script.instance.PLAYDATASAVE();
                    RewardManager.instance.GetData("BUY GOLD : +50000");
                    DebugManager.instance.GetData("BUY GOLD : +50000");
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage("GET 50000 GOLD", 1);
                }
                else
                {
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage("NOT ENOUGH GEMS", 2);
                }
                break;
        }
    }

    /// <summary>
    /// Sets the tab, redraws it and plays sound 0; the choice is not stored in PlayerPrefs.
    /// </summary>
    void SelectBtn(int i)
    {
        Shop_State = i;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
}
