using UnityEngine;

/// <summary>
/// Keeps a record of every reward given, one line each, in PlayerPrefs "REWARDLOG".
/// </summary>
public class RewardManager : MonoBehaviour {
	public static RewardManager instance;
	
	void Awake(){
		instance = this;
	}
	
	public void GetData(string Datastring){
		PlayerPrefs.SetString("REWARDLOG", PlayerPrefs.GetString("REWARDLOG") + "(" + System.DateTime.Now + ") " + Datastring + "\n");
	}
}
