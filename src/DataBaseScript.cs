using UnityEngine;

/// <summary>
/// Prices and values of the armor and artifact shops. An artifact's value is a percentage that
/// grows by its step each level, so level 0 gives 0.
/// </summary>
public class DataBaseScript : MonoBehaviour {
	public static DataBaseScript instance;
	
	int[,] Price_Hero_Armor = {
		{200, 800, 3200, 0},
		{240, 960, 3840, 0},
		{280, 1120, 4480, 0},
		{320, 1280, 5120, 0},
		{360, 1440, 5760, 0}
	};
	int[] Value_Artipact = {5, 10, 5, 5, 5, 3, 5, 5, 2};
	int[] Price_Artipact = {50, 50, 1, 1, 1, 2, 2, 2, 3};
	
	void Awake(){
		instance = this;
	}
	
	public int GetPriceHeroArmor(int hero, int rank){
		return Price_Hero_Armor[hero, rank];
	}
	
	public int GetArtipactValue(int artipact, int lv){
		return Value_Artipact[artipact]*lv;
	}
	
	public int GetArtipactPrice(int artipact, int lv){
		return Price_Artipact[artipact]*(lv+1);
	}
}
