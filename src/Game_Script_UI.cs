/*
 * Drives the in-game HUD: a bottom tab bar and a top shop tab bar, each showing one panel at a
 * time. It also has wave, currency and per-hero stat labels that Update rewrites every frame from
 * Game_Script. Select_Bot and Select_Top_Shop store a tab index and redraw through SETUI.
 */
using UnityEngine;

public class Game_Script_UI : MonoBehaviour {
	public static Game_Script_UI instance;
	int UI_State = 0;
	public GameObject[] UI_INVEN;
	public GameObject[] UI_INVEN_SHOP;
	int UI_State_Shop = 0;
	
	public UISprite[] Sprite_Inven_Shop_Background;
	public UISprite[] Sprite_Inven_Background;
	public UILabel Label_DungeonNum;
	
	public UILabel Label_Gold;
	public UILabel Label_Gem;
	public UILabel Label_Key;
	
	public UILabel[] Label_Name_Player;
	public UILabel[] Label_Lv_Player;
	public UILabel[] Label_Damage_Player;
	public UILabel[] Label_Hp_Player;
	public UILabel[] Label_Price_Upgrade_Player;
	public UISprite[] Sprite_Button_Upgrade_Player;
	
	void Awake(){
		instance=this;
	}
	void Start () {
		UI_State=0;
		UI_State_Shop=0;
		SETUI();
	}
	/// <summary>
	/// Resets every tab to white and hidden, then marks the selected one green and active. The shop
	/// loop uses one index for both arrays, so Sprite_Inven_Shop_Background needs at least as many
	/// entries as UI_INVEN_SHOP.
	/// </summary>
	void SETUI(){
		for(int i=0; i<Sprite_Inven_Background.Length; i++){
			Sprite_Inven_Background[i].color=Color.white;
		}
		Sprite_Inven_Background[UI_State].color=Color.green;
		
		for(int i=0; i<UI_INVEN.Length; i++){
			UI_INVEN[i].SetActive(false);
		}
		UI_INVEN[UI_State].SetActive(true);
		
		for(int i=0; i<UI_INVEN_SHOP.Length; i++){
			UI_INVEN_SHOP[i].SetActive(false);
			Sprite_Inven_Shop_Background[i].color=Color.white;
		}
		UI_INVEN_SHOP[UI_State_Shop].SetActive(true);
		Sprite_Inven_Shop_Background[UI_State_Shop].color=Color.green;
	}
	
	
	
	void Update () {
		SETUI_Update();
	}
	void SETUI_Update(){
		Label_DungeonNum.text="DUNGEON "+Game_Script.instance.NowWave;
		Label_Gold.text=""+Game_Script.instance.GOLD;
		Label_Gem.text=""+Game_Script.instance.GEM;
		Label_Key.text=""+Game_Script.instance.KEY;
		CheckHeroData();
	}
	void CheckHeroData(){
		Label_Name_Player[0].text=""+DataTableManager.Instance.GetLanguageData(180);
		Label_Name_Player[1].text=""+DataTableManager.Instance.GetLanguageData(181);
		Label_Name_Player[2].text=""+DataTableManager.Instance.GetLanguageData(182);
		Label_Name_Player[3].text=""+DataTableManager.Instance.GetLanguageData(183);
		Label_Name_Player[4].text=""+DataTableManager.Instance.GetLanguageData(184);
		
		for(int i=0; i<5; i++){
			Label_Lv_Player[i].text="LV."+Game_Script.instance.Player_Data[i].M_Lv;
			Label_Damage_Player[i].text=""+Game_Script.instance.Player_Data[i].M_DAM;
			Label_Hp_Player[i].text=""+Game_Script.instance.Player_Data[i].M_HP;
			Label_Price_Upgrade_Player[i].text=""+Game_Script.instance.Player_Data[i].Price_Upgrade;
			// The check is strictly greater, so a price equal to gold leaves the button at full
			// alpha. The 0.6 alpha only dims it.
			if(Game_Script.instance.Player_Data[i].Price_Upgrade>Game_Script.instance.GOLD){
				Sprite_Button_Upgrade_Player[i].alpha=0.6f;	
			}else{
				Sprite_Button_Upgrade_Player[i].alpha=1f;	
			}
		}
		

	}
	void Select_Top_Shop(int getsts_int_){
		UI_State_Shop=getsts_int_;
		SETUI();
	}	
	void Select_Bot(int getsb_int_){
		// Reselecting the current tab does nothing, so tab 0 shows an ad only when reached from
		// another tab.
		if(getsb_int_!=UI_State){
			UI_State=getsb_int_;
			SETUI();
			
			if(getsb_int_==0)
				FullAD_Ingame.instance.ShowAds();
		}
	}
}
