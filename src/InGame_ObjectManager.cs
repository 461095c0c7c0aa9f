using UnityEngine;

/// <summary>
/// Shared asset holder; the Hero_Ani_N arrays are indexed by that hero's rank from the save data,
/// and Enemy_Ani by monster id (0, an empty slot).
/// </summary>
public class InGame_ObjectManager : MonoBehaviour {
	public static InGame_ObjectManager instance;
	
	public RuntimeAnimatorController[] Enemy_Ani;
	public RuntimeAnimatorController[] Hero_Ani_1;
	public RuntimeAnimatorController[] Hero_Ani_2;
	public RuntimeAnimatorController[] Hero_Ani_3;
	public RuntimeAnimatorController[] Hero_Ani_4;
	public RuntimeAnimatorController[] Hero_Ani_5;
	
	public GameObject[] Ob_GOLD;
	public GameObject Ob_GEM;
	public GameObject[] Ob_Skill;
	void Awake(){
		instance=this;
	}
}
