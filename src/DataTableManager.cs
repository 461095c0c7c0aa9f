/*
 * Loads four CSV text assets into integer-keyed dictionaries of weapon, language, level and
 * monster records, and offers lookups over them. Awake publishes the component through the static
 * Instance, and Start calls Initialize. Initialize hands each asset to MADUtils.CSVLoad along with
 * a row parser. The loader skips the header line and passes each remaining line, split on commas,
 * to that parser, which uses column 0 as the key and converts later columns by position.
 * GetWeaponData and GetLanguageData read the filled dictionaries, so they only work after Start
 * has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DataTableManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; other components such as Test reach the tables through it.
	/// </summary>
	public static DataTableManager Instance;
	
	public TextAsset csv;
	public TextAsset csv_Level;
	public TextAsset csv_Monster;
	public TextAsset csv_Language;
	
	/// <summary>
	/// Each dictionary is keyed by the CSV's first column. A duplicate id makes Dictionary.Add
	/// throw during loading.
	/// </summary>
	public Dictionary<int, RefWeapon> refWeapon = new Dictionary<int, RefWeapon>();
	public Dictionary<int, RefLanguage> refLanguage = new Dictionary<int, RefLanguage>();
	public Dictionary<int, RefLevel> refLevel = new Dictionary<int, RefLevel>();
	public Dictionary<int, RefMonster> refMonster = new Dictionary<int, RefMonster>();
	
	void Awake()
	{
		Instance = this;	
	}
	
	// Use this for initialization
	void Start ()
	{
		Initialize();
	}
	
	/// <summary>
	/// Returns { damage, attack speed }, with damage = base + base*level*0.1*rarity. For example,
	/// base 20, level 10 and rarity 3 give 20 + 200*0.1*3 = 80. A rarity of 0 leaves base damage
	/// unchanged at any level. An unknown w_num throws KeyNotFoundException.
	/// </summary>
	public float[] GetWeaponData(int w_lv,int w_num)	//Get Array
	{
		int dam_0 = refWeapon[w_num].ITEM_DAMAGE;
		int ITEM_RARITY_ = refWeapon[w_num].ITEM_RARITY;
		
		// dam_0*w_lv is multiplied as int before the float factors are applied.
		float damage = dam_0 + ((dam_0*w_lv)*0.1f*ITEM_RARITY_);
		
		float at_speed = refWeapon[w_num].ITEM_ATSPEED;
		
		float[] WeaponData = new float[2];
		WeaponData[0] = damage; 
		WeaponData[1] = at_speed;
		
		return WeaponData;
	}
	
	/// <summary>
	/// Chooses a column by the "Language" PlayerPrefs value, where 0 to 10 follow RefLanguage's
	/// field order. GetInt yields 0 when the key is unset, so English is the default. Any other
	/// value matches no case and returns an empty string. An unknown l_num throws.
	/// </summary>
	public string GetLanguageData(int l_num)
	{
		string LanguageString = string.Empty;
		
		switch(PlayerPrefs.GetInt("Language"))
		{
		case 0:
			LanguageString = refLanguage[l_num].EN;
			break;
		case 1:
			LanguageString = refLanguage[l_num].KO;
			break;
		case 2:
			LanguageString = refLanguage[l_num].JP;
			break;		
		case 3:
			LanguageString = refLanguage[l_num].CN;
			break;
		case 4:
			LanguageString = refLanguage[l_num].TI;
			break;	
		case 5:
			LanguageString = refLanguage[l_num].IN;
			break;		
		case 6:
			LanguageString = refLanguage[l_num].RU;
			break;	
		case 7:
			LanguageString = refLanguage[l_num].VI;
			break;	
		case 8:
			LanguageString = refLanguage[l_num].PO;
			break;	
		case 9:
			LanguageString = refLanguage[l_num].GE;
			break;	
		case 10:
			LanguageString = refLanguage[l_num].TU;
			break;	
		}
		return LanguageString;
	}

	/// <summary>
	/// The tables are independent, so load order does not matter. However, a malformed row makes
	/// Convert throw, and that stops every load after it.
	/// </summary>
	void Initialize()
	{
		//CSV 파일 읽어오기
		MADUtils.CSVLoad(csv, AddDictionaryRefWeapon);
		MADUtils.CSVLoad(csv_Language, AddDictionaryRefLanguage);
		MADUtils.CSVLoad(csv_Level, AddDictionaryRefLevel);
		MADUtils.CSVLoad(csv_Monster, AddDictionaryRefMonster);

		Debug.Log("csv...LOAD done");
	}
	
	/// <summary>
	/// Column 0 is the id, and columns 1 to 12 fill the fields in declaration order. Convert.ToByte
	/// throws for values outside 0 to 255.
	/// </summary>
	void AddDictionaryRefWeapon(string[] str)
	{
		refWeapon.Add(Convert.ToInt32(str[0]), new RefWeapon()
					{ 
						ITEM_NAME = Convert.ToString(str[1]),
						ITEM_LVLIMIT = Convert.ToByte(str[2]),
						ITEM_RARITY = Convert.ToByte(str[3]),
						ITME_TYPE = Convert.ToByte(str[4]),
						ITEM_DAMAGE = Convert.ToInt32(str[5]),
						ITEM_ATSPEED = Convert.ToSingle(str[6]),
						ITEM_DPS = Convert.ToInt32(str[7]),
						ITEM_SP_NUM = Convert.ToByte(str[8]),
						ITEM_SP_VALUE = Convert.ToByte(str[9]),
						ITEM_ATTACK_RANGE= Convert.ToSingle(str[10]),
						ITEM_PRICE = Convert.ToInt32(str[11]),
						ITEM_ETC = Convert.ToString(str[12])
					});
	}
	
	void AddDictionaryRefLanguage(string[] str)
	{
		refLanguage.Add(Convert.ToInt32(str[0]), new RefLanguage()
					{ 
						EN = Convert.ToString(str[1]), 
						KO = Convert.ToString(str[2]), 
						JP = Convert.ToString(str[3]), 
						CN = Convert.ToString(str[4]), 
						TI = Convert.ToString(str[5]), 
						IN = Convert.ToString(str[6]), 
						RU = Convert.ToString(str[7]), 
						VI = Convert.ToString(str[8]), 
						PO = Convert.ToString(str[9]), 
						GE = Convert.ToString(str[10]), 
						TU = Convert.ToString(str[11])
					});
	}
	
	void AddDictionaryRefLevel(string[] str)
	{
		refLevel.Add(Convert.ToInt32(str[0]), new RefLevel()
					{ 
						MAP_LV = Convert.ToInt32(str[1]), 
						MAP_GR_IMG = Convert.ToInt32(str[2]), 
						MAP_M1 = Convert.ToInt32(str[3]), 
						MAP_M2 = Convert.ToInt32(str[4]), 
						MAP_M3 = Convert.ToInt32(str[5]), 
						MAP_M4 = Convert.ToInt32(str[6]), 
						MAP_M5 = Convert.ToInt32(str[7]),
						MAP_ETC = Convert.ToInt32(str[8])
					});
	}

	void AddDictionaryRefMonster(string[] str)
	{
		refMonster.Add(Convert.ToInt32(str[0]), new RefMonster()
					{ 
						E_NAME = Convert.ToString(str[1]),
						E_RARE = Convert.ToInt32(str[2]),
						E_TYPE = Convert.ToInt32(str[3]),
						E_DAMAGE = Convert.ToInt32(str[4]),
						E_ATSP = Convert.ToInt32(str[5]),
						E_HP = Convert.ToInt32(str[6]),
						E_DEF = Convert.ToInt32(str[7]),
						E_GOLD = Convert.ToInt32(str[8]),
						E_GEM = Convert.ToInt32(str[9]),
						E_KEY = Convert.ToInt32(str[10])
					});
	}
}

/// <summary>
/// The row-parser signature CSVLoad calls once per data line with that line's comma-split fields.
/// </summary>
public delegate void AddDictionary(string[] str);

public class MADUtils
{
    /// <summary>
    /// Splitting on '\n' with RemoveEmptyEntries drops blank lines, including a trailing newline.
    /// Index 0 is the header, so parsing starts at 1. Fields are split on every comma with no quote
    /// handling, so a comma inside a text value shifts all later columns. In CRLF files, the last
    /// field of each line keeps its '\r'.
    /// </summary>
    public static void CSVLoad(TextAsset csvFile, AddDictionary addDictionary)
    {
        string[] lines = csvFile.text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        for (int cnt = 1; cnt < lines.Length; cnt++)
        {
            addDictionary(lines[cnt].Split(','));
        }
    }

    public static void DataTableToList()
    {
    }
}
/// <summary>
/// Holds one translated string per language. The field order matches the CSV columns and
/// GetLanguageData's case numbers.
/// </summary>
public class RefLanguage{
	
	public string EN;	//English
	public string KO;	//Korian
	public string JP;	//Japanese
	public string CN;	//Chinese
	public string TI;	//Chinese Traditional
	public string IN;	//Indian
	public string RU;	//Russia
	public string VI;	//Vietnamese
	public string PO;	//Pologen
	public string GE;	//German
	public string TU;	//Turkey
}

public class RefLevel{
	public int MAP_LV;
	public int MAP_GR_IMG;
	public int MAP_M1;
	public int MAP_M2;
	public int MAP_M3;
	public int MAP_M4;
	public int MAP_M5;
	public int MAP_ETC;
}

public class RefMonster{

	public string E_NAME; // Monster Name
	
	public int E_RARE; // 0 : Normal, 1 : Rare, 2 : Boss
	public int E_TYPE; // 0 ~ 8
	
	public int E_DAMAGE; // Attack
	public int E_ATSP; // Attack Speed
	public int E_HP; // HP
	public int E_DEF; // Defence
	
	public int E_GOLD;
	public int E_GEM;
	public int E_KEY;
}


public class RefWeapon{ 
	
	public string ITEM_NAME;	//Weapon name
	public byte ITEM_LVLIMIT;	//Level Limit
	public byte ITEM_RARITY;	// 0 : Origin	1~3 : Excellent	4~6 : Rare	7~9 : Epic	10~ : Legend
	public byte ITME_TYPE;	//Weapon type
	public int ITEM_DAMAGE;	// Damage
	public float ITEM_ATSPEED;	//ATK Speed
	public int ITEM_DPS;	//Damage per second
	public byte ITEM_SP_NUM;	// Special Skill : Type
	public byte ITEM_SP_VALUE;	// Special Skill : Value
	public float ITEM_ATTACK_RANGE;	//ATK Range
	public int ITEM_PRICE;	//ITEM price
	public string ITEM_ETC;	//Description
}
