/*
 * Handles the options popup: link buttons, Play Games achievements and leaderboards, sound and
 * language settings, cloud save and load, and quitting. Settings live in PlayerPrefs as 0 or 1
 * flags. Cloud save and load set Game_Script's Popup_State to 6. saveend and loadend_error reset
 * it to 0, while loadend reloads the Loading scene.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;
using IgaworksUnityAOS;

public class Game_Script_Option : MonoBehaviour {
	public string URL_FACEBOOK;
	public string URL_COMMU;
	public string URL_REVIEW;
	public UISprite Sprite_Sound_Icon;

	void Start () {
		SetSoundSprite();
	}

	void Update () {
		
	}
	void tofacebook(){
		EffectManager.instance.AudioPlay(0);
		Application.OpenURL(URL_FACEBOOK);
	}
	void tocommu(){
		EffectManager.instance.AudioPlay(0);
		Application.OpenURL(URL_COMMU);
	}
	void toreview(){
		EffectManager.instance.AudioPlay(0);
		Application.OpenURL(URL_REVIEW);
	}
	void toachieve(){
		// When not signed in, this only starts sign-in, and the player must press again to open
		// the list.
		if(PlayGameServices.isSignedIn())
		  PlayGameServices.showAchievements();
		else
		  PlayGameServices.authenticate();
		EffectManager.instance.AudioPlay(0);
	}
	void toleader(){
		if(PlayGameServices.isSignedIn())
		  PlayGameServices.showLeaderboards();
		else
		  PlayGameServices.authenticate();
		EffectManager.instance.AudioPlay(0);
	}
	
	void toexit(){
		IgaworksUnityPluginAOS.Common.endSession();
		// Quit comes 0.1 seconds of scaled time after the session ends, so with a time scale above
		// 1 the real wait is shorter.
		StartCoroutine("EXITAPP");
	}
	IEnumerator EXITAPP(){
		yield return new WaitForSeconds(0.1f);
		Application.Quit();
	}
	void BTN_EFFECT(){
		// An unset key reads as 0, so the first press turns effects off.
		if(PlayerPrefs.GetInt("effectoff")==0){
			PlayerPrefs.SetInt("effectoff",1);
		}else{
			PlayerPrefs.SetInt("effectoff",0);
		}
		EffectManager.instance.AudioPlay(0);
	}
	void BTN_BGM(){
		if(PlayerPrefs.GetInt("bgmoff")==0){
			PlayerPrefs.SetInt("bgmoff",1);
		}else{
			PlayerPrefs.SetInt("bgmoff",0);
		}
		BGM_MANAGER.instance.SetBgm();
		EffectManager.instance.AudioPlay(0);
	}
	void BTN_LANGUAGE(int i){
		EffectManager.instance.AudioPlay(0);
		PlayerPrefs.SetInt("Language",i);
		Application.LoadLevel("Loading");
	}
	void Sound_Btn(){
		EffectManager.instance.AudioPlay(0);
		if(PlayerPrefs.GetInt("sound")==0){
			PlayerPrefs.SetInt("sound",1);
			SetSoundSprite();
		}else{
			PlayerPrefs.SetInt("sound",0);
			SetSoundSprite();
		}
	}
	/// <summary>
	/// Acts as a master switch: it overwrites both bgmoff and effectoff to match sound, so it
	/// overrides the separate toggles. It also runs on Start.
	/// </summary>
	void SetSoundSprite(){
		if(PlayerPrefs.GetInt("sound")==0){
			Sprite_Sound_Icon.spriteName="volumeon";
			PlayerPrefs.SetInt("bgmoff",0);
			PlayerPrefs.SetInt("effectoff",0);
			InGameBgm.instance.SetBgm();
		}else{
			Sprite_Sound_Icon.spriteName="volumeoff";
			PlayerPrefs.SetInt("bgmoff",1);
			PlayerPrefs.SetInt("effectoff",1);
			InGameBgm.instance.SetBgm();
		}
	}
	void to_s_save(){
		EffectManager.instance.AudioPlay(0);
	}
	void to_s_load(){
		EffectManager.instance.AudioPlay(0);
	}
	void tosave(){
		if(PlayGameServices.isSignedIn()){
			Prime31.Singleton<DataManager>.Instance.SaveData_Cloud();
			Game_Script.instance.Popup_State=6;
		}else
		  PlayGameServices.authenticate();
	}
	void toload(){
		if(PlayGameServices.isSignedIn()){
		  PlayGameServices.loadSnapshot("USERDATA_PHS");
			Game_Script.instance.Popup_State=6;
		}else
		  PlayGameServices.authenticate();
	}
	void saveend(){
		EffectManager.instance.SystemMessage("Data Save(Complete)",1);
		Game_Script.instance.Popup_State=0;
	}
	/// <summary>
	/// The loaded string is applied first. The Loading scene then loads after 1.5 seconds of scaled
	/// time.
	/// </summary>
	void loadend(string getdata_){
		EffectManager.instance.SystemMessage("Data Load(Complete)",1);
		Prime31.Singleton<DataManager>.Instance.LoadData_Cloud(getdata_);
		StartCoroutine("LoadWaitScene");
	}
	IEnumerator LoadWaitScene(){
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("Loading");
	}
	void loadend_error(){
		EffectManager.instance.SystemMessage("hasDataAvailable",2);
		Game_Script.instance.Popup_State=0;
	}
}
