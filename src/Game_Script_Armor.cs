/*
 * Runs the armor upgrade panel for five heroes, each tracked by a rank in the shared save data.
 * GetHeroArmor is the refresh entry point. It looks up each hero's next price for its current
 * rank, redraws the sprites, labels, glow colors and stars, swaps each hero's in-game animator,
 * and shows or hides the upgrade buttons. Buy_Hero spends gold, raises one rank, saves and calls
 * GetHeroArmor again so every view follows the new rank. Update only dims the buttons the player
 * cannot afford, once per frame.
 */
using UnityEngine;

public class Game_Script_Armor : MonoBehaviour {
	public static Game_Script_Armor instance;
	[HideInInspector]
	public int[] Price_Hero_Armor = new int[5];

	public UISprite[] Sprite_Hero_;
	public UISprite[] Sprite_Hero_Armor_;
	public UILabel[] Label_Hero_Armor_Price;
	public UILabel[] Label_Hero_Armor_Name;
	public UILabel[] Label_Hero_Armor_Text;
	public UISprite[] Sprite_Button_HeroArmor;
	public UISprite[] Sprite_HeroArmor_Glow =new UISprite[5];

	public GameObject[] Button_HeroArmor;
	public GameObject[] Ob_HeroArmor_Star =new GameObject[5];

	public Animator[] PlayerAnimator;


	
	void Awake(){
		instance = this;
	}
	void Start(){
		GetHeroArmor();
	}
	
	void Update(){
		CheckButton();
	}
	void SetChangeSprite(){
		// Sprite names join a per-hero prefix with the rank: the current look uses rank+1 and the
		// armor preview below uses rank+2, so a hero at rank 1 shows K_2 and previews K_3.
		Sprite_Hero_[0].spriteName="K_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[0]+1);
		Sprite_Hero_[1].spriteName="A_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[1]+1);
		Sprite_Hero_[2].spriteName="M_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[2]+1);
		Sprite_Hero_[3].spriteName="P_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[3]+1);
		Sprite_Hero_[4].spriteName="T_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[4]+1);
		
		Sprite_Hero_Armor_[0].spriteName="K_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[0]+2);
		Sprite_Hero_Armor_[1].spriteName="A_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[1]+2);
		Sprite_Hero_Armor_[2].spriteName="M_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[2]+2);
		Sprite_Hero_Armor_[3].spriteName="P_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[3]+2);
		Sprite_Hero_Armor_[4].spriteName="T_"+(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[4]+2);

		Label_Hero_Armor_Price[0].text=""+Price_Hero_Armor[0];
		Label_Hero_Armor_Price[1].text=""+Price_Hero_Armor[1];
		Label_Hero_Armor_Price[2].text=""+Price_Hero_Armor[2];
		Label_Hero_Armor_Price[3].text=""+Price_Hero_Armor[3];
		Label_Hero_Armor_Price[4].text=""+Price_Hero_Armor[4];

		Label_Hero_Armor_Name[0].text=""+DataTableManager.Instance.GetLanguageData(180);
		Label_Hero_Armor_Name[1].text=""+DataTableManager.Instance.GetLanguageData(181);
		Label_Hero_Armor_Name[2].text=""+DataTableManager.Instance.GetLanguageData(182);
		Label_Hero_Armor_Name[3].text=""+DataTableManager.Instance.GetLanguageData(183);
		Label_Hero_Armor_Name[4].text=""+DataTableManager.Instance.GetLanguageData(184);

		// The bonus grows linearly with rank+1, so hero 0 at rank 1 reads +50% HP (2 × 25).
		Label_Hero_Armor_Text[0].text="+"+((Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[0]+1)*25)+"% HP";
		Label_Hero_Armor_Text[1].text="+"+((Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[1]+1)*20)+"% ATTACK SPEED";
		Label_Hero_Armor_Text[2].text="+"+((Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[2]+1)*30)+"% DAMAGE";
		Label_Hero_Armor_Text[3].text="-"+((Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[3]+1)*10)+"% COLDTIME";
		Label_Hero_Armor_Text[4].text="+"+((Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[4]+1)*25)+"% DAMAGE";

		ChangeHero_InGame();
		ChangeHero_UI_Glow();
	}
	/// <summary>
	/// Colors each glow by rank: 0 blue, 1 green, 2 yellow, 3 cyan and anything higher white. It
	/// then asks the star object to show rank+1 stars; DontRequireReceiver avoids an error if
	/// nothing handles SetStar.
	/// </summary>
	void ChangeHero_UI_Glow(){
		int[] HeroRank=Prime31.Singleton<DataManager>.Instance.gameData.HeroRank;
		for(int i=0; i<5; i++){
			switch(HeroRank[i]){
			case 0:
				Sprite_HeroArmor_Glow[i].color = Color.blue;
				break;
			case 1:
				Sprite_HeroArmor_Glow[i].color = Color.green;
				break;
			case 2:
				Sprite_HeroArmor_Glow[i].color = Color.yellow;
				break;
			case 3:
				Sprite_HeroArmor_Glow[i].color = Color.cyan;
				break;
			default :
				Sprite_HeroArmor_Glow[i].color = Color.white;
				break;
			}
			Ob_HeroArmor_Star[i].SendMessage("SetStar",HeroRank[i]+1,SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Each Hero_Ani array is indexed by the rank directly, so it needs an entry for every rank a
	/// hero can reach; a rank past the end throws IndexOutOfRangeException.
	/// </summary>
	void ChangeHero_InGame(){
			PlayerAnimator[0].runtimeAnimatorController =
				InGame_ObjectManager.instance.Hero_Ani_1[
					Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[0]];
			PlayerAnimator[1].runtimeAnimatorController =
				InGame_ObjectManager.instance.Hero_Ani_2[
					Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[1]];
			PlayerAnimator[2].runtimeAnimatorController =
				InGame_ObjectManager.instance.Hero_Ani_3[
					Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[2]];
			PlayerAnimator[3].runtimeAnimatorController =
				InGame_ObjectManager.instance.Hero_Ani_4[
					Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[3]];
			PlayerAnimator[4].runtimeAnimatorController =
				InGame_ObjectManager.instance.Hero_Ani_5[
					Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[4]];	
	}
	/// <summary>
	/// Call this after any HeroRank change. Prices are fetched first because SetChangeSprite writes
	/// them into the price labels.
	/// </summary>
	public void GetHeroArmor(){
		Price_Hero_Armor[0]=DataBaseScript.instance.GetPriceHeroArmor(0,Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[0]);
		Price_Hero_Armor[1]=DataBaseScript.instance.GetPriceHeroArmor(1,Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[1]);
		Price_Hero_Armor[2]=DataBaseScript.instance.GetPriceHeroArmor(2,Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[2]);
		Price_Hero_Armor[3]=DataBaseScript.instance.GetPriceHeroArmor(3,Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[3]);
		Price_Hero_Armor[4]=DataBaseScript.instance.GetPriceHeroArmor(4,Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[4]);
		SetChangeSprite();
		CheckButton_Lv();
	}
	/// <summary>
	/// A hero's button is shown only while its rank is below 3, so buying at rank 2 takes the hero
	/// to rank 3 and hides the button.
	/// </summary>
	void CheckButton_Lv(){
		for(int i=0; i<5; i++){
			if(Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[i]<3)
				Button_HeroArmor[i].SetActive(true);
			else{
				Button_HeroArmor[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Runs every frame, so the buttons follow gold as it changes. An exact match counts as
	/// affordable (price 100, gold 100 gives alpha 1). This is only a visual cue, because Buy_Hero
	/// checks gold again.
	/// </summary>
	void CheckButton(){
		for(int i=0; i<5; i++){
			if(Price_Hero_Armor[i]<=Game_Script.instance.GOLD)
				Sprite_Button_HeroArmor[i].alpha=1f;
			else{
				Sprite_Button_HeroArmor[i].alpha=0.5f;
			}
		}
	}
	/// <summary>
	/// HeroNum is a hero index from 0 to 4. Gold is deducted and the rank raised before the save,
	/// so both are stored. GetHeroArmor then rereads the price for the new rank before the effect
	/// spawns at that hero's button. With too little gold nothing changes and only a debug line is
	/// logged.
	/// </summary>
	void Buy_Hero(int HeroNum){
		if(Price_Hero_Armor[HeroNum]<=Game_Script.instance.GOLD){
			Game_Script.instance.GOLD-=Price_Hero_Armor[HeroNum];
			Prime31.Singleton<DataManager>.Instance.gameData.HeroRank[HeroNum]+=1;
			
			Game_Script.instance.PLAYDATASAVE();
			GetHeroArmor();
			
			EffectManager.instance.AudioPlay(4);
			Instantiate(Manager_Effect.instance.EF_ETC[3],
			            Sprite_Button_HeroArmor[HeroNum].gameObject.transform.position,
			            transform.rotation);
			Game_Script.instance.DataGetSkill();
		}else{
			Debug.Log("NOT ENOUGH MONEY");
		}
	}
}
