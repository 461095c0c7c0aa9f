using UnityEngine;
using System.Collections;
using Prime31;

/// <summary>
/// The battle: builds hero and enemy stats, picks attack targets, pays a cleared wave and starts
/// the next one, or the same wave again when every hero is dead.
/// </summary>
public class Game_Script : MonoBehaviour {
	public static Game_Script instance;
	// 0: the battle runs. Any other value freezes the charges, as between waves.
	public static int Game_State;
	public int Popup_State;
	
	public int ATTIME = 100;
	public Monster_Data[] Player_Data = new Monster_Data[5];
	public Monster_Data[] Enemy_Data = new Monster_Data[5];
	
	public MonsterScript[] Player_Ob;
	public MonsterScript[] Enemy_Ob;
	public GameObject[] Btn_Skill;
	
	public int[] Base_DAM = {10, 8, 14, 6, 12};
	public int[] Base_HP = {150, 90, 80, 100, 110};
	public int[] Base_AS = {20, 30, 15, 20, 25};
	public int[] Base_DEF = {3, 1, 0, 1, 2};
	public int[] Base_Price = {100, 100, 120, 120, 150};
	public float Base_CoolTime = 10.0f;
	
	public int[] Skill_DAM = new int[5];
	public float[] Skill_CoolTime = new float[5];
	float[] Skill_Stream = new float[5];
	
	public int GOLD{
		get{ return Singleton<DataManager>.Instance.gameData.gold; }
		set{ Singleton<DataManager>.Instance.gameData.gold = value; }
	}
	public int GEM{
		get{ return Singleton<DataManager>.Instance.gameData.gem; }
		set{ Singleton<DataManager>.Instance.gameData.gem = value; }
	}
	public int KEY{
		get{ return Singleton<DataManager>.Instance.gameData.key; }
		set{ Singleton<DataManager>.Instance.gameData.key = value; }
	}
	public int NowWave{
		get{ return Singleton<DataManager>.Instance.gameData.wave; }
		set{ Singleton<DataManager>.Instance.gameData.wave = value; }
	}
	
	void Awake(){
		instance = this;
		for(int i=0; i<5; i++){
			Player_Data[i] = new Monster_Data();
			Enemy_Data[i] = new Monster_Data();
		}
	}
	
	void Start () {
		DataGetSkill();
		SetWave();
	}
	
	void Update () {
		if(Game_State == 0){
			for(int i=0; i<5; i++){
				Skill_Stream[i] -= Time.deltaTime;
			}
		}
	}
	
	/// <summary>
	/// Stats grow by a fifth of the base per level, then the hero's armor and the artifacts add
	/// their percentages.
	/// </summary>
	public void SetHeroData(){
		int[] HeroRank = Singleton<DataManager>.Instance.gameData.HeroRank;
		for(int i=0; i<5; i++){
			int lv = Singleton<DataManager>.Instance.gameData.HeroLv[i];
			int armor = 0;
			
			Player_Data[i].M_Lv = lv;
			Player_Data[i].M_DAM = Base_DAM[i] + Base_DAM[i]*(lv-1)/5;
			Player_Data[i].M_HP = Base_HP[i] + Base_HP[i]*(lv-1)/5;
			Player_Data[i].M_AS = Base_AS[i];
			Player_Data[i].M_DEF = Base_DEF[i] + (lv-1)/5;
			
			// The bonus of each hero's armor, as Game_Script_Armor's label shows it.
			if(i == 0) armor = (HeroRank[0]+1)*25;
			if(i == 1) armor = (HeroRank[1]+1)*20;
			if(i == 2) armor = (HeroRank[2]+1)*30;
			if(i == 4) armor = (HeroRank[4]+1)*25;
			
			int addhp = Game_Script_Artipact.instance.AddHp;
			int addas = Game_Script_Artipact.instance.AddAS;
			int adddam = Game_Script_Artipact.instance.AddDam;
			if(i == 0) addhp += armor;
			if(i == 1) addas += armor;
			if(i == 2 || i == 4) adddam += armor;
			
			Player_Data[i].M_HP += Player_Data[i].M_HP*addhp/100;
			Player_Data[i].M_AS += Player_Data[i].M_AS*addas/100;
			Player_Data[i].M_DAM += Player_Data[i].M_DAM*adddam/100;
			
			Player_Data[i].Price_Upgrade = Base_Price[i]*lv;
			Player_Data[i].Price_Upgrade -= Player_Data[i].Price_Upgrade*Game_Script_Artipact.instance.ReduceUP/100;
		}
	}
	
	/// <summary>
	/// A skill hits for three times the hero's damage; the priest's (hero 3) heals as much.
	/// </summary>
	public void DataGetSkill(){
		SetHeroData();
		for(int i=0; i<5; i++){
			Skill_DAM[i] = Player_Data[i].M_DAM*3;
			Skill_DAM[i] += Skill_DAM[i]*Game_Script_Artipact.instance.AddSDAM/100;
			
			int reduce = Game_Script_Artipact.instance.AddCT;
			if(i == 3)
				reduce += (Singleton<DataManager>.Instance.gameData.HeroRank[3]+1)*10;
			Skill_CoolTime[i] = Base_CoolTime*(100-reduce)/100.0f;
		}
	}
	
	/// <summary>
	/// Past the last row of the level table, the last row repeats. Monster id 0 is an empty slot.
	/// </summary>
	void SetWave(){
		int wave = NowWave;
		if(wave > DataTableManager.Instance.refLevel.Count)
			wave = DataTableManager.Instance.refLevel.Count;
		RefLevel level = DataTableManager.Instance.refLevel[wave];
		int[] MonsterNum = {level.MAP_M1, level.MAP_M2, level.MAP_M3, level.MAP_M4, level.MAP_M5};
		
		for(int i=0; i<5; i++){
			Enemy_Data[i].MonsterNum = MonsterNum[i];
			if(MonsterNum[i] == 0){
				Enemy_Ob[i].gameObject.SendMessage("EMPTY");
			}else{
				RefMonster mon = DataTableManager.Instance.refMonster[MonsterNum[i]];
				Enemy_Data[i].M_Lv = level.MAP_LV;
				Enemy_Data[i].M_DAM = mon.E_DAMAGE;
				Enemy_Data[i].M_AS = mon.E_ATSP;
				Enemy_Data[i].M_HP = mon.E_HP;
				Enemy_Data[i].M_DEF = mon.E_DEF;
				Enemy_Data[i].M_GOLD = mon.E_GOLD;
				Enemy_Data[i].M_GEM = mon.E_GEM;
				Enemy_Data[i].M_KEY = mon.E_KEY;
				Enemy_Ob[i].gameObject.SendMessage("RESETMON");
			}
		}
		
		for(int i=0; i<5; i++){
			if(Player_Ob[i].Death_Bool == false)
				Player_Ob[i].gameObject.SendMessage("RESETGAUGE");
		}
		Game_State = 0;
	}
	
	/// <summary>
	/// The first living unit of the other side takes the hit, less its defence, at least 1.
	/// </summary>
	public void ATTACK_(int dam, int type, bool PlayerBool){
		MonsterScript[] target = Player_Ob;
		if(PlayerBool)
			target = Enemy_Ob;
		
		for(int i=0; i<5; i++){
			if(target[i].Death_Bool == false){
				int hit = dam - target[i].DEF;
				if(hit < 1)
					hit = 1;
				target[i].HIT(hit);
				break;
			}
		}
	}
	
	bool AllDeath(MonsterScript[] side){
		for(int i=0; i<5; i++){
			if(side[i].Death_Bool == false)
				return false;
		}
		return true;
	}
	
	public void CheckAllDeath(bool PlayerBool){
		if(PlayerBool){
			if(AllDeath(Player_Ob)){
				Game_State = 1;
				StartCoroutine("RETRY");
			}
		}else if(AllDeath(Enemy_Ob)){
			Game_State = 1;
			int gold = 0;
			int gem = 0;
			int key = 0;
			for(int i=0; i<5; i++){
				// An empty slot keeps the drops of an earlier wave: they are not paid again.
				if(Enemy_Data[i].MonsterNum != 0){
					gold += Enemy_Ob[i].GOLD;
					gem += Enemy_Ob[i].GEM;
					key += Enemy_Ob[i].KEY;
				}
			}
			GOLD += gold + gold*Game_Script_Artipact.instance.GetGoldPlus/100;
			GEM += gem;
			KEY += key + key*Game_Script_Artipact.instance.Addkey/100;
			NowWave += 1;
			PLAYDATASAVE();
			StartCoroutine("NEXTWAVE");
		}
	}
	
	IEnumerator NEXTWAVE(){
		yield return new WaitForSeconds(2.0f);
		SetWave();
	}
	
	IEnumerator RETRY(){
		yield return new WaitForSeconds(2.0f);
		for(int i=0; i<5; i++){
			Player_Ob[i].gameObject.SendMessage("RESETPLAYER");
		}
		CheckSkillButton();
		SetWave();
	}
	
	public void CheckSkillButton(){
		for(int i=0; i<5; i++){
			Btn_Skill[i].SetActive(Player_Ob[i].Death_Bool == false);
		}
	}
	
	public void PLAYDATASAVE(){
		Singleton<DataManager>.Instance.SaveData();
	}
	
	void Use_Skill(int SkillNum){
		if(Game_State == 0 && Skill_Stream[SkillNum] <= 0 && Player_Ob[SkillNum].Death_Bool == false){
			Skill_Stream[SkillNum] = Skill_CoolTime[SkillNum];
			for(int i=0; i<5; i++){
				if(SkillNum == 3)
					Player_Ob[i].HEAL(Skill_DAM[SkillNum]);
				else
					Enemy_Ob[i].HIT_SKILL(Skill_DAM[SkillNum]);
			}
			EffectManager.instance.AudioPlay(3);
		}
	}
	
	void Upgrade_Hero(int HeroNum){
		if(Player_Data[HeroNum].Price_Upgrade <= GOLD){
			GOLD -= Player_Data[HeroNum].Price_Upgrade;
			Singleton<DataManager>.Instance.gameData.HeroLv[HeroNum] += 1;
			PLAYDATASAVE();
			DataGetSkill();
			EffectManager.instance.AudioPlay(4);
		}else{
			EffectManager.instance.SystemMessage("NOT ENOUGH GOLD",2);
		}
	}
}
