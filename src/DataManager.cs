using UnityEngine;
using System;
using Prime31;

public class GameData {
	public int gold;
	public int gem;
	public int key;
	public int wave = 1;
	public int[] HeroLv = {1, 1, 1, 1, 1};
	public int[] HeroRank = new int[5];
	public int[] ArtipactLv = new int[9];
}

/// <summary>
/// The saved game, reached as Singleton&lt;DataManager&gt;.Instance. It is kept as one line of
/// numbers: gold, gem, key, wave, then the hero levels, hero ranks and artifact levels.
/// </summary>
public class DataManager {
	public GameData gameData;
	
	public DataManager(){
		gameData = new GameData();
		// With no saved line, the GameData defaults stay: wave 1 and every hero at level 1.
		if(PlayerPrefs.GetString("USERDATA") != string.Empty)
			ReadData(PlayerPrefs.GetString("USERDATA"));
	}
	
	string WriteData(){
		string data = gameData.gold+","+gameData.gem+","+gameData.key+","+gameData.wave;
		data += ","+string.Join(",", Array.ConvertAll(gameData.HeroLv, Convert.ToString));
		data += ","+string.Join(",", Array.ConvertAll(gameData.HeroRank, Convert.ToString));
		data += ","+string.Join(",", Array.ConvertAll(gameData.ArtipactLv, Convert.ToString));
		return data;
	}
	
	void ReadData(string data){
		// Must match WriteData's order: indexes 0 to 3 are gold, gem, key and wave, 4 to 8 hero
		// levels, 9 to 13 ranks, 14 to 22 artifact levels, 23 numbers in all. A shorter line or a
		// non-number throws.
		int[] v = Array.ConvertAll(data.Split(','), Convert.ToInt32);
		gameData.gold = v[0];
		gameData.gem = v[1];
		gameData.key = v[2];
		gameData.wave = v[3];
		Array.Copy(v, 4, gameData.HeroLv, 0, 5);
		Array.Copy(v, 9, gameData.HeroRank, 0, 5);
		Array.Copy(v, 14, gameData.ArtipactLv, 0, 9);
	}
	
	public void SaveData(){
		PlayerPrefs.SetString("USERDATA", WriteData());
	}
	
	public void SaveData_Cloud(){
		SaveData();
		PlayGameServices.saveSnapshot("USERDATA_PHS", WriteData());
	}
	
	public void LoadData_Cloud(string data){
		ReadData(data);
		// A cloud line at once replaces the local save.
		SaveData();
	}
}
