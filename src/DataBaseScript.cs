using UnityEngine;

/// <summary>
/// Prices and values of the armor and artifact shops. An artifact's value is a percentage that
/// grows by its step each level, so level 0 gives 0.
/// </summary>
public class DataBaseScript : MonoBehaviour {
	public static DataBaseScript instance;
	
	int[,] Price_Hero_Armor = {
		{500, 2000, 8000, 0},
		{600, 2400, 9600, 0},
		{700, 2800, 11200, 0},
		{800, 3200, 12800, 0},
		{900, 3600, 14400, 0}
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
