/// <summary>
/// One row of Game_Script's Player_Data or Enemy_Data. MonsterNum 0 marks an empty enemy slot.
/// </summary>
public class Monster_Data {
	public int M_Lv;
	public int M_DAM;
	public int M_HP;
	public int M_AS;
	public int M_DEF;
	public int M_GOLD;
	public int M_GEM;
	public int M_KEY;
	public int MonsterNum;
	public int Price_Upgrade;
}
