/*
 * Runs the main shop: tab selection, gem packs bought through GoogleIAB, and gem-to-gold exchanges
 * on DataManager's saved game data. Start restores the selected tab from the "SHOP" preference,
 * initializes billing and queries the four gem-pack SKUs. purchase_inapp starts a purchase by
 * index. BuySuccess credits gems by pack index. GetGold spends gems for gold only when the balance
 * covers the cost.
 */
using UnityEngine;
using Prime31;

public class Shop_Script : MonoBehaviour {

    public UISprite[] SPRITE_BTN;
    /// <summary>
    /// Tab panels, paired by index with SPRITE_BTN; SetUI indexes both arrays with the same i, so
    /// this array needs at least as many entries.
    /// </summary>
    public GameObject[] UI_SHOP;
    /// <summary>
    /// Selected tab index; it is read from "SHOP" at start, and SelectBtn changes it without
    /// storing it back.
    /// </summary>
    int Shop_State;

    void Start()
    {      
        // GetInt returns 0 when "SHOP" is unset, so the first tab is selected by default.
        Shop_State = PlayerPrefs.GetInt("SHOP");
        SetUI();

        string StrPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

        GoogleIAB.init(StrPublicKey);
        // The SKU order matches purchase_inapp cases 0 to 3.
        string[] sku = { "com.cymelix.pixelfblade.gempack1", "com.cymelix.pixelfblade.gempack2", "com.cymelix.pixelfblade.gempack3", "com.cymelix.pixelfblade.gempack4" };
        GoogleIAB.queryInventory(sku);      
    }

    void SetUI()
    {
        // Clears every tab before marking the chosen one, so the previous selection is removed.
        for (int i = 0; i < SPRITE_BTN.Length; i++)
        {
            SPRITE_BTN[i].color = Color.black;

            UI_SHOP[i].SetActive(false);
        }


        // Shop_State must be a valid index into both arrays, or this throws
        // IndexOutOfRangeException.
        SPRITE_BTN[Shop_State].color = Color.green;

        UI_SHOP[Shop_State].SetActive(true);
    }

    void purchase_inapp( int i)
    {
        // An index outside 0 to 3 matches no case and starts no purchase.
        switch(i)
        {
            case 0:
                GoogleIAB.purchaseProduct("com.cymelix.pixelfblade.gempack1");
                break;

            case 1:
                GoogleIAB.purchaseProduct("com.cymelix.pixelfblade.gempack2");
                break;

            case 2:
                GoogleIAB.purchaseProduct("com.cymelix.pixelfblade.gempack3");
                break;

            case 3:
                GoogleIAB.purchaseProduct("com.cymelix.pixelfblade.gempack4");
                break;
        }
    }

    void FakeInApp()
    {
        EffectManager.instance.SystemMessage("ERROR 707", 1);
    }

    void BuySuccess(int itemnum)
    {
        // Credits 200, 550, 1200 or 6500 gems for packs 0 to 3. Any other value credits nothing
        // but still saves and plays sound 1.
        switch(itemnum)
        {
            case 0:
                Singleton<DataManager>.Instance.gameData.gem += 200;
                RewardManager.instance.GetData("BUY GEM : +200");
                DebugManager.instance.GetData("BUY GEM : +200");
                EffectManager.instance.SystemMessage("GET 200 GEM", 1);
                break;
            case 1:
                Singleton<DataManager>.Instance.gameData.gem += 550;
                RewardManager.instance.GetData("BUY GEM : +550");
                DebugManager.instance.GetData("BUY GEM : +550");
                EffectManager.instance.SystemMessage("GET 550 GEM", 1);
                break;
            case 2:
                Singleton<DataManager>.Instance.gameData.gem += 1200;
                RewardManager.instance.GetData("BUY GEM : +1200");
                DebugManager.instance.GetData("BUY GEM : +1200");
                EffectManager.instance.SystemMessage("GET 1200 GEM", 1);
                break;
            case 3:
                Singleton<DataManager>.Instance.gameData.gem += 6500;
                RewardManager.instance.GetData("BUY GEM : +6500");
                DebugManager.instance.GetData("BUY GEM : +6500");
                EffectManager.instance.SystemMessage("GET 6500 GEM", 1);
                break;
        }

        Singleton<DataManager>.Instance.SaveData();
        EffectManager.instance.AudioPlay(1);
    }

    void GetGold(int gold_num)
    {
        // Every tier gives 25 gold per gem: 20, 100, 1000 or 5000 gems buy 500, 2500, 25000 or
        // 125000 gold. For example, 150 gems on option 1 leaves 50 gems and adds 2500 gold.
        switch(gold_num)
        {
            case 0:
                // Because the check uses >=, an exact balance of 20 is enough and drops to 0.
                if (Singleton<DataManager>.Instance.gameData.gem >= 20)
                {
                    Singleton<DataManager>.Instance.gameData.gem -= 20;
                    Singleton<DataManager>.Instance.gameData.gold += 500;
                    // Saving right after both fields change stores the gem cost and the gold gain
                    // together.
                    Singleton<DataManager>.Instance.SaveData();    
                    RewardManager.instance.GetData("BUY GOLD : +500");
                    DebugManager.instance.GetData("BUY GOLD : +500");
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage("GET 500 GOLD", 1);
                }
                else
                {
                    // A short balance changes nothing; it only plays sound 2 with a type 2
                    // message.
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage("NOT ENOUGH GEMS", 2);
                }
                break;
            case 1:
                if (Singleton<DataManager>.Instance.gameData.gem >= 100)
                {
                    Singleton<DataManager>.Instance.gameData.gem -= 100;
                    Singleton<DataManager>.Instance.gameData.gold += 2500;
                    Singleton<DataManager>.Instance.SaveData();
                    RewardManager.instance.GetData("BUY GOLD : +2500");
                    DebugManager.instance.GetData("BUY GOLD : +2500");
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage("GET 2500 GOLD", 1);
                }
                else
                {
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage("NOT ENOUGH GEMS", 2);
                }
                break;
            case 2:
                if (Singleton<DataManager>.Instance.gameData.gem >= 1000)
                {
                    Singleton<DataManager>.Instance.gameData.gem -= 1000;
                    Singleton<DataManager>.Instance.gameData.gold += 25000;
                    Singleton<DataManager>.Instance.SaveData();
                    RewardManager.instance.GetData("BUY GOLD : +25000");
                    DebugManager.instance.GetData("BUY GOLD : +25000");
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage("GET 25000 GOLD", 1);
                }
                else
                {
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage("NOT ENOUGH GEMS", 2);
                }
                break;
            case 3:
                if (Singleton<DataManager>.Instance.gameData.gem >= 5000)
                {
                    Singleton<DataManager>.Instance.gameData.gem -= 5000;
                    Singleton<DataManager>.Instance.gameData.gold += 125000;
                    Singleton<DataManager>.Instance.SaveData();
                    RewardManager.instance.GetData("BUY GOLD : +125000");
                    DebugManager.instance.GetData("BUY GOLD : +125000");
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage("GET 125000 GOLD", 1);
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
    /// Sets the tab, redraws the highlight and panel, and plays sound 0; the choice is not written
    /// to "SHOP".
    /// </summary>
    void SelectBtn(int i)
    {
        Shop_State = i;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
}
