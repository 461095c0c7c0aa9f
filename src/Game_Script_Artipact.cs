/*
 * Manages nine upgradable artifacts whose levels live in the shared save data. Set_ArtiUI reads
 * each level, fetches prices and values from the data tables and fills the labels with the current
 * and next-level values. It also caches the bonuses of artifacts 1 to 8 in public fields and hides
 * upgrade buttons at max level. Artifact 0 instead sets the global game speed through
 * SetTimeScale. Buy_Artipact charges gems for artifacts 0 and 1 and keys for the rest, then saves
 * and reruns the refresh.
 */
using UnityEngine;

public class Game_Script_Artipact : MonoBehaviour {
	public static Game_Script_Artipact instance;
	/// <summary>
	/// Next-level price per artifact. Buy_Artipact compares against it, so Set_ArtiUI must rerun
	/// after every level change.
	/// </summary>
	private int[] Artipact_Price=new int[9];
	public UILabel[] Label_Artipact_Name;
	public UILabel[] Label_Artipact_Text;
	public UILabel[] Label_Artipact_Value;
	public UILabel[] Label_Artipact_Lv;
	public UILabel[] Label_Artipact_Price;
	public UILabel[] Label_Artipact_Value_Upgrade;
	public GameObject[] Btn_Upgrade_Artipact;
	/// <summary>
	/// Cached bonus values for artifacts 1 to 8 in field order, reread on every Set_ArtiUI call.
	/// </summary>
	public int Addkey;
	public int AddDam;
	public int AddHp;
	public int AddAS;
	public int AddCT;
	public int AddSDAM;
	public int GetGoldPlus;
	public int ReduceUP;
	/// <summary>
	/// Level cap per artifact from the Inspector. It needs at least nine entries because
	/// CheckBtn_MaxLv reads indices 0 to 8.
	/// </summary>
	public int[] MAXLV_ARTIPACT;
	void Awake(){
		instance=this;
	}
	void Start () {
		Set_ArtiUI();
		SetTimeScale();
	}
	 /// <summary>
	 /// Time.timeScale is 1 plus the artifact value as a percent, so a value of 5 gives 1.05. This
	 /// speeds up all scaled time across the game, including WaitForSeconds delays.
	 /// </summary>
	 void SetTimeScale(){
		int TimeScaledata=Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[0];
		Time.timeScale=1+(0.01f*DataBaseScript.instance.GetArtipactValue(0,TimeScaledata));
		Debug.Log("TIME SCALE = "+Time.timeScale);
	}
	void Set_ArtiUI () {
		Label_Artipact_Name[0].text="ROGERS CLOCK";
		Label_Artipact_Text[0].text="Time moves quickly";
		
		Label_Artipact_Name[1].text="ROGERS LANTERN";
		Label_Artipact_Text[1].text="Get more key";
		
		Label_Artipact_Name[2].text="Necklace of Power";
		Label_Artipact_Text[2].text="increase damage";
		
		Label_Artipact_Name[3].text="Necklace of Blood";
		Label_Artipact_Text[3].text="increase health";
		
		Label_Artipact_Name[4].text="Necklace of Speed";
		Label_Artipact_Text[4].text="increase at speed";
		
		Label_Artipact_Name[5].text="Necklace Soul";
		Label_Artipact_Text[5].text="increase skill coldtime";
		
		Label_Artipact_Name[6].text="Necklace of Sliver";
		Label_Artipact_Text[6].text="increase skill damage";
		
		Label_Artipact_Name[7].text="Golden Candlesticks";
		Label_Artipact_Text[7].text="increase get gold";
		
		Label_Artipact_Name[8].text="Crown of negotiations";
		Label_Artipact_Text[8].text="Upgrade price reduction";
		
		// The upgrade label asks the value table for level+1, so it shows what one more purchase
		// would give.
		for(int i=0; i<Label_Artipact_Lv.Length; i++){
			Artipact_Price[i]=DataBaseScript.instance.GetArtipactPrice(i,
			    Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[i]);
			Label_Artipact_Price[i].text=""+Artipact_Price[i];
			Label_Artipact_Lv[i].text="LV."+Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[i];
			Label_Artipact_Value[i].text="+"+DataBaseScript.instance.GetArtipactValue(i,
			   Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[i])+"%";
			Label_Artipact_Value_Upgrade[i].text="+"+DataBaseScript.instance.GetArtipactValue(i,
			   Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[i]+1)+"%";
		}
		
		Addkey=DataBaseScript.instance.GetArtipactValue(1,Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[1]);
		AddDam=DataBaseScript.instance.GetArtipactValue(2,Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[2]);
		AddHp=DataBaseScript.instance.GetArtipactValue(3,Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[3]);
		AddAS=DataBaseScript.instance.GetArtipactValue(4,Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[4]);
		AddCT=DataBaseScript.instance.GetArtipactValue(5,Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[5]);
		AddSDAM=DataBaseScript.instance.GetArtipactValue(6,Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[6]);
		GetGoldPlus=DataBaseScript.instance.GetArtipactValue(7,Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[7]);
		ReduceUP=DataBaseScript.instance.GetArtipactValue(8,Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[8]);
		
		// Runs after the cached bonuses are rewritten, so DataGetSkill sees the new values.
		Game_Script.instance.DataGetSkill();
		CheckBtn_MaxLv();
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// The cap is checked first: with a cap of 10 and level 10, only the MAX LV message appears.
	/// Artifact 0 reruns SetTimeScale after a purchase because its effect is the game speed.
	/// Key-priced artifacts call SetHeroData instead. If payment fails, nothing changes except a
	/// message.
	/// </summary>
	void Buy_Artipact(int artipactnum_){
		if(MAXLV_ARTIPACT[artipactnum_]>Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[artipactnum_]){
			if(artipactnum_==0 ||artipactnum_==1){
				if(Game_Script.instance.GEM>=Artipact_Price[artipactnum_]){
					Game_Script.instance.GEM-=Artipact_Price[artipactnum_];
					Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[artipactnum_]+=1;
					Game_Script.instance.PLAYDATASAVE();
					Set_ArtiUI();
					SetTimeScale();
					EffectManager.instance.AudioPlay(1);
				}else{
					EffectManager.instance.SystemMessage("NOT ENOUGH GEM",1);
				}
			}else{
				if(Game_Script.instance.KEY>=Artipact_Price[artipactnum_]){
					Game_Script.instance.KEY-=Artipact_Price[artipactnum_];
					Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[artipactnum_]+=1;
					Game_Script.instance.PLAYDATASAVE();
					Set_ArtiUI();
					EffectManager.instance.AudioPlay(1);
					Game_Script.instance.SetHeroData();
				}else{
					EffectManager.instance.SystemMessage("NOT ENOUGH KEY",1);
				}
			}	
		}else{
			EffectManager.instance.SystemMessage("MAX LV",1);
		}
	}
	/// <summary>
	/// A button stays visible while the level is below the cap, matching the check in Buy_Artipact.
	/// </summary>
	void CheckBtn_MaxLv(){
		for(int i=0; i<9; i++){
			if(MAXLV_ARTIPACT[i]>Prime31.Singleton<DataManager>.Instance.gameData.ArtipactLv[i]){
				Btn_Upgrade_Artipact[i].SetActive(true);
			}else{
				Btn_Upgrade_Artipact[i].SetActive(false);
			}
		}
	}
}
