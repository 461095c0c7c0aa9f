/*
 * Runs one combatant of an auto-battle, on the player or enemy side depending on PlayerBool. It
 * copies stats from Game_Script's Player_Data or Enemy_Data at index Num. While
 * Game_Script.Game_State is 0, it fills an attack gauge each frame and attacks when the gauge
 * reaches ATTIME. HIT, HIT_SKILL and HEAL change HP, and reaching zero triggers DEATH. DEATH
 * reports to Game_Script and, for enemies, scatters gold pickups. Death_Bool, HP, MaxHP and
 * StreamAS form the shared state that the reset methods restore.
 */
using UnityEngine;

public class MonsterScript : MonoBehaviour {
	public bool PlayerBool;
	public int Num;
	
	public Animator Mon_Ani;
	public Animator Mon_Ani_Img;
	public GameObject PLAYEROB;
	public GameObject GRAVEOB;
	public Transform Skill_Pos;
	
	public GameObject Bar_Hp;
	public GameObject Bar_Red;
	public GameObject Bar_AS;
	public GameObject Bar_Red_AS;
	public GameObject Bar_Lv;
	public GameObject Bar_S;
	public GameObject Bar_Red_S;
	
	public int DAM;
	public int AS;
	public int HP;
	public int DEF;
	
	//DROP
	public int GOLD;
	public int GEM;
	public int KEY;
	/// <summary>
	/// While true, the gauge stops and HIT, HIT_SKILL and HEAL are ignored until RESETPLAYER or
	/// RESETMON clears it.
	/// </summary>
	public bool Death_Bool;
	
	/// <summary>
	/// Gauge progress, grown by deltaTime*AS each frame and compared against
	/// Game_Script.instance.ATTIME.
	/// </summary>
	float StreamAS;
	/// <summary>
	/// Set to HP whenever stats are loaded. It is the HP bar's denominator and the cap for healing.
	/// </summary>
	int MaxHP;
	
	float HpBarValue;
	float AsBarValue;
	
	void Start(){
		GetData();
	}
	
	/// <summary>
	/// Hides the combatant and its bars and marks it dead, so it neither attacks nor receives hits.
	/// </summary>
	void EMPTY(){
		PLAYEROB.SetActive(false);
		GRAVEOB.SetActive(false);
		
		Bar_Hp.SetActive(false);
		Bar_AS.SetActive(false);
		
		Death_Bool = true;
		
		Bar_Lv.SetActive(false);
	}
	
	void SetSkillBar(){
    }
	
	void SetAsBar(){
		// INGAME_ zeroes StreamAS before calling this once the gauge fills, so the bar width stays
		// below 1.
		AsBarValue = StreamAS / Game_Script.instance.ATTIME;
		Bar_Red_AS.transform.localScale = new Vector3((AsBarValue),1.0f,1.0f);
	}
	
	void SetHpBar(){
		// The float cast avoids integer division: HP 30 of 120 gives 0.25. Overkill leaves HP
		// negative, which the else branch shows as an empty bar.
		HpBarValue = (float)HP / MaxHP;
		
		if (HpBarValue >= 0.0f){
			Bar_Red.transform.localScale = new Vector3((HpBarValue),1.0f,1.0f);
		}else{
			Bar_Red.transform.localScale = new Vector3(0.0f,1.0f,1.0f);
		}
	}
	
    void ChangeAnimation() {
        // Enemy_Data[Num].MonsterNum indexes Enemy_Ani to pick the sprite's animator controller.
        Mon_Ani_Img.runtimeAnimatorController = InGame_ObjectManager.instance.Enemy_Ani[Game_Script.instance.Enemy_Data[Num].MonsterNum];
    }
	
	/// <summary>
	/// Empties the gauge, copies stats for this side and slot, and sets MaxHP to the loaded HP so
	/// the bar starts full. Only RESETMON fills the drop values GOLD, GEM and KEY.
	/// DontRequireReceiver keeps a missing SetTextData handler from raising an error.
	/// </summary>
	public void GetData(){
		AsBarValue = 0.0f;
		StreamAS = 0;
		
		if(PlayerBool){
			
			Bar_Lv.SendMessage("SetTextData",Game_Script.instance.Player_Data[Num].M_Lv,SendMessageOptions.DontRequireReceiver);
			
			HP = Game_Script.instance.Player_Data[Num].M_HP;
			DAM = Game_Script.instance.Player_Data[Num].M_DAM;
			AS = Game_Script.instance.Player_Data[Num].M_AS;
			DEF = Game_Script.instance.Player_Data[Num].M_DEF;
		}else{
			
			Bar_Lv.SendMessage("SetTextData",Game_Script.instance.Enemy_Data[Num].M_Lv,SendMessageOptions.DontRequireReceiver);
			
			HP = Game_Script.instance.Enemy_Data[Num].M_HP;
			DAM = Game_Script.instance.Enemy_Data[Num].M_DAM;
			AS = Game_Script.instance.Enemy_Data[Num].M_AS;
			DEF = Game_Script.instance.Enemy_Data[Num].M_DEF;
			
			ChangeAnimation();
		}
		
		MaxHP = HP;
		SetHpBar();
	}
	
	/// <summary>
	/// Revives a player slot with fresh stats. This SendMessage uses the default option, so Unity
	/// logs an error if Bar_Lv has no SetTextData receiver.
	/// </summary>
	void RESETPLAYER(){
		GetData();
		PLAYEROB.SetActive(true);
		GRAVEOB.SetActive(false);
		
		Death_Bool = false;
		
		Bar_Hp.SetActive(true);
		Bar_AS.SetActive(true);
		
		Bar_Lv.SetActive(true);
		Bar_Lv.SendMessage("SetTextData",Game_Script.instance.Player_Data[Num].M_Lv);
		
		AsBarValue = 0.0f;
		StreamAS = 0;
	}
	
	void RESETMON(){
		
		// A MonsterNum of 0 skips the whole reset, and the slot keeps whatever state it had.
		if(Game_Script.instance.Enemy_Data[Num].MonsterNum != 0){
			
			PLAYEROB.SetActive(true);
			GRAVEOB.SetActive(false);
			
			Death_Bool = false;
			
			Bar_Hp.SetActive(true);
			Bar_AS.SetActive(true);
			
			Bar_Lv.SetActive(true);
			Bar_Lv.SendMessage("SetTextData",Game_Script.instance.Enemy_Data[Num].M_Lv);
			
			AsBarValue = 0.0f;
			StreamAS = 0;

			HP = Game_Script.instance.Enemy_Data[Num].M_HP;
			DAM = Game_Script.instance.Enemy_Data[Num].M_DAM;
			AS = Game_Script.instance.Enemy_Data[Num].M_AS;
			DEF = Game_Script.instance.Enemy_Data[Num].M_DEF;
			
			GOLD = Game_Script.instance.Enemy_Data[Num].M_GOLD;
			GEM = Game_Script.instance.Enemy_Data[Num].M_GEM;
			KEY = Game_Script.instance.Enemy_Data[Num].M_KEY;
			
			MaxHP = HP;
			SetHpBar();
			
			ChangeAnimation();
		}
	}
	
	
	void INGAME_(){

			if (Death_Bool == false){

				// With AS 2 and ATTIME 5, an attack fires every 2.5 seconds. Any overshoot past
				// ATTIME is discarded when the gauge resets to 0.
				StreamAS += Time.deltaTime * AS;
				
				if (StreamAS >= Game_Script.instance.ATTIME){
					StreamAS = 0;
					ATTACK();
				}

				SetAsBar();
			}
	}
	
	void Update () {
		
		if(Game_Script.Game_State == 0){
			INGAME_();
		}

	}
	
	void ATTACK(){
			
		// The hit effect spawns at Skill_Pos. For enemies, its x scale is set to -1 so it mirrors
		// horizontally.
		GameObject EFFECT = Instantiate(Manager_Effect.instance.EF_HIT[0], Skill_Pos.transform.position, transform.rotation) as GameObject;
		
		if(!PlayerBool){
			EFFECT.transform.localScale = new Vector3(-1.0f,1.0f,1.0f);
		}else{
		}
		
		Mon_Ani.SetTrigger("ATTACK");
		// Game_Script receives the damage, a 0 argument and the attacker's side, and applies the
		// hit.
		Game_Script.instance.ATTACK_(DAM,0,PlayerBool);
	}
	
	/// <summary>
	/// Hides the body, shows the grave, sets Death_Bool, reports the side to CheckAllDeath, then
	/// drops loot.
	/// </summary>
	void DEATH(){
		PLAYEROB.SetActive(false);
		GRAVEOB.SetActive(true);
		
		Death_Bool = true;
		
		Bar_Hp.SetActive(false);
		Bar_AS.SetActive(false);

		Game_Script.instance.CheckAllDeath(PlayerBool);
		
		DROPITEM();
	}
	
	void DROPITEM(){
		
		if(!PlayerBool){
			
			// Splits GOLD into hundreds, tens and ones coin counts. For example, 347 gives 3 of
			// Ob_GOLD[2], 4 of [1] and 7 of [0], and 1234 gives 12 of the largest. Zero or
			// negative gold spawns nothing.
			int GOLD3_INT = GOLD/100;
			int GOLD2_INT = (GOLD-(GOLD3_INT*100))/10;
			int GOLD1_INT = GOLD-(GOLD3_INT*100)-(GOLD2_INT*10);
			
			for (int i = 0; i < GOLD3_INT; i++){
				
				// Each coin is offset up to 0.2 in x and y so the coins scatter.
				Vector3 RANDOM_POSITION = new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.2f,0.2f),0.0f);
				
				Instantiate(InGame_ObjectManager.instance.Ob_GOLD[2],transform.position+RANDOM_POSITION,transform.rotation);
			}
			
			for (int i = 0; i < GOLD2_INT; i++){
				
				Vector3 RANDOM_POSITION = new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.2f,0.2f),0.0f);
				
				Instantiate(InGame_ObjectManager.instance.Ob_GOLD[1],transform.position+RANDOM_POSITION,transform.rotation);
            }
			
			for (int i = 0; i < GOLD1_INT; i++){

				Vector3 RANDOM_POSITION = new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.2f,0.2f),0.0f);
				
				Instantiate(InGame_ObjectManager.instance.Ob_GOLD[0],transform.position+RANDOM_POSITION,transform.rotation);
			}
		}

	}
	
	/// <summary>
	/// Same as HIT, except it always uses damage text prefab 3, whichever side is hit.
	/// </summary>
	public void HIT_SKILL (int DAM_INT) {
		
		if(Death_Bool == false){
			
			GameObject text;
			
			//EFFECT
			Instantiate(Manager_Effect.instance.EF_HIT[1], transform.position, transform.rotation);
			
			//TEXT
			text = Instantiate(Manager_Effect.instance.EF_TEXT[3], transform.position + new Vector3(0,0.1f,0), transform.rotation) as GameObject;
			text.SendMessage("SetTextData", DAM_INT);
			
			//EXCUTE
			HP = HP - DAM_INT;
			SetHpBar();
			
			// DEATH runs before CheckSkillButton, so Game_Script sees this combatant already
			// marked dead.
			if(HP <= 0){
				DEATH();
				Game_Script.instance.CheckSkillButton();
			}
		}else{
		}
		
	}
	
	public void HIT (int DAM_INT) {

		if(Death_Bool == false){
            
            GameObject text;
            int text_int = 0;
			
			Instantiate(Manager_Effect.instance.EF_HIT[1],transform.position , transform.rotation);
			
			// Damage text prefab 0 is used for player-side combatants and 2 for enemies.
			if(PlayerBool){
				text_int = 0;
			}else{
				text_int = 2;
			}
			
			text = Instantiate(Manager_Effect.instance.EF_TEXT[text_int], transform.position + new Vector3(0,0.1f,0), transform.rotation) as GameObject;
			text.SendMessage("SetTextData",DAM_INT);
			
			HP = HP - DAM_INT;
			SetHpBar();
			
			if(HP <= 0){
				DEATH();
				Game_Script.instance.CheckSkillButton();
			}
			
		
		}else{
		}

		
	}
	
	/// <summary>
	/// The text shows the requested amount even when the cap trims it. For example, HP 90 of 100
	/// healed by 30 shows 30 and ends at 100.
	/// </summary>
	public void HEAL (int HEAL_INT) {
		if (Death_Bool == false){
			
			GameObject text;

			HP = HP + HEAL_INT;
			
			text = Instantiate(Manager_Effect.instance.EF_TEXT[4], transform.position + new Vector3(0,0.1f,0), transform.rotation) as GameObject;
			text.SendMessage("SetTextData", HEAL_INT);
			
			if (HP >= MaxHP) {
				HP = MaxHP;
			}
			
			SetHpBar();
		}
	}
	
	/// <summary>
	/// Empties the gauge without redrawing the bar; the next INGAME_ frame redraws it.
	/// </summary>
	void RESETGAUGE(){
		StreamAS = 0;
	}
}
