// The host: it does the Unity editor's and engine's part. It builds the two scenes' objects in code,
// as the scene files would hold them (blank objects and named controllers stand for the art), runs
// frames, and takes typed commands from standard input, a line each:
//   load Lobby | load Game, OBJECT METHOD [ARG] (as an NGUI button sends it), click TEXT (an OnGUI
//   button), wait SECONDS, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Host
{
	public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "Data");
	static string[] HeroPrefix = { "K", "A", "M", "P", "T" };

	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		Command("load Lobby");
		string line;
		// Input ends the session at end of stream, or once the game sets Application.quit.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line)
	{
		// Splits into at most two parts, so "Game Upgrade_Hero 2" gives the command "Game" and
		// keeps "Upgrade_Hero 2" whole for Send. A blank or all-space line returns here, before
		// the echo and without running a frame.
		string[] word = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		Console.WriteLine("> " + line.Trim());
		string rest = word.Length > 1 ? word[1] : "";
		try
		{
			if (word[0] == "load") Load(rest);
			else if (word[0] == "click") GUI.Press(rest);
			else if (word[0] == "wait") Wait(float.Parse(rest, CultureInfo.InvariantCulture));
			else if (word[0] == "show") Show();
			else Send(word[0], rest);
		}
		catch (Exception e)
		{
			// Any failure in a command is only logged. The loop goes on, and the frame below still
			// runs.
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
		// Every command that is not blank advances exactly one frame, even a failed one. A scene
		// it asks for adds that scene's first frame.
		Frame();
	}

	static void Send(string objectName, string rest)
	{
		GameObject go = Engine.Find(objectName);
		if (go == null) { Console.WriteLine("no object " + objectName); return; }
		string[] part = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (part.Length == 0) { Console.WriteLine("no method"); return; }
		int number;
		// A second word that parses as an int is sent as an int, otherwise as a string. So "Game
		// Use_Skill 3" passes 3, and a method that takes a string never gets text that is all
		// digits.
		if (part.Length == 1) go.SendMessage(part[0]);
		else if (int.TryParse(part[1], out number)) go.SendMessage(part[0], number);
		else go.SendMessage(part[0], part[1]);
	}

	public static void Wait(float seconds)
	{
		// Runs whole frames until the summed frame lengths reach the time, so it rounds up: with a
		// frame length of 0.1, "wait 0.25" runs three frames (at 0, 0.1 and 0.2). Zero or a
		// negative time runs none.
		for (float t = 0f; t < seconds; t += Engine.frameLength) Frame();
	}

	// One frame; then the scene the code asked for, and its first frame. "Loading" leads to the Game
	// scene.
	public static void Frame()
	{
		Engine.Frame();
		if (Application.levelToLoad != null)
		{
			string level = Application.levelToLoad;
			// The request is cleared before Load. A load asked for during the new scene's first
			// frame stays set and is handled on the next Frame call.
			Application.levelToLoad = null;
			Load(level == "Loading" ? "Game" : level);
			Engine.Frame();
		}
	}

	public static void Load(string scene)
	{
		Engine.Clear();
		// A DebugManager is added only when none is found after the clear, and a new one always
		// starts in test mode.
		if (Engine.Find("DebugManager") == null)
			Add<DebugManager>("DebugManager").TestMode = true;
		if (scene == "Lobby") BuildLobby();
		else if (scene == "Game") BuildGame();
		else Console.WriteLine("no scene " + scene);
	}

	// What the screen holds: the active objects' widgets, animators, materials, music and OnGUI.
	public static void Show()
	{
		int copies = 0;
		foreach (GameObject go in Engine.objects)
		{
			// activeInHierarchy also skips children of an inactive parent.
			if (!go.activeInHierarchy) continue;
			// Copies are counted in one total instead of being listed one by one.
			if (go.name.EndsWith("(Clone)")) { copies++; continue; }
			List<string> what = new List<string>();
			foreach (Component c in go.Components)
			{
				UISprite sprite = c as UISprite;
				UILabel label = c as UILabel;
				Animator animator = c as Animator;
				Renderer renderer = c as Renderer;
				AudioSource audio = c as AudioSource;
				if (sprite != null) what.Add("sprite " + sprite.spriteName + " " + Widget(sprite));
				if (label != null) what.Add("\"" + label.text + "\" " + Widget(label));
				if (animator != null && animator.runtimeAnimatorController != null) what.Add("animator " + animator.runtimeAnimatorController.name);
				if (renderer != null)
				{
					foreach (KeyValuePair<string, float> f in renderer.material.floats) what.Add(f.Key + " " + f.Value.ToString("0.###", CultureInfo.InvariantCulture));
					foreach (KeyValuePair<string, Vector2> o in renderer.material.offsets) what.Add(o.Key + " offset " + o.Value);
				}
				if (audio != null && audio.clip != null) what.Add("music " + audio.clip.name + (audio.isPlaying ? " playing" : " stopped"));
			}
			if (what.Count > 0) Console.WriteLine(go.name + ": " + string.Join("; ", what));
		}
		Console.WriteLine(copies + " effect and coin copies");
		foreach (string s in GUI.drawn)
			if (s != null && s != "") Console.WriteLine("GUI: " + s);
	}

	static string Widget(UIWidget w)
	{
		string s = w.color.ToString();
		// Alpha and width print only when they differ from 1, so an untouched widget shows just
		// its color.
		if (w.alpha != 1f) s += " alpha " + w.alpha.ToString("0.##", CultureInfo.InvariantCulture);
		if (w.transform.localScale.x != 1f) s += " width " + w.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture);
		return s;
	}

	static GameObject Ob(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static UISprite Sprite(string name, GameObject parent)
	{
		UISprite s = Ob(name, parent).AddComponent<UISprite>();
		// The sprite name starts equal to the object name. Show prints whatever name it holds at
		// that time.
		s.spriteName = name;
		return s;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Ob(name, parent).AddComponent<UILabel>();
	}

	static T[] Row<T>(int count, Func<int, T> make)
	{
		T[] row = new T[count];
		for (int i = 0; i < count; i++) row[i] = make(i);
		return row;
	}

	static T Named<T>(string name) where T : UnityEngine.Object, new()
	{
		T o = new T();
		o.name = name;
		return o;
	}

	static TextAsset Table(string file)
	{
		TextAsset t = Named<TextAsset>(file);
		t.text = File.ReadAllText(Path.Combine(DataFolder, file));
		return t;
	}

	// EffectManager, RewardManager: the managers both scenes' code calls.
	static void Managers()
	{
		EffectManager effect = Add<EffectManager>("EffectManager");
		effect.Effect_Source = effect.gameObject.AddComponent<AudioSource>();
		// The order is the index EffectManager.AudioPlay uses. Game_Script's AudioPlay(3) plays
		// "skill" and AudioPlay(4) plays "upgrade".
		effect.Effect_Sound = Row(5, i => Named<AudioClip>(new[] { "click", "reward", "fail", "skill", "upgrade" }[i]));
		effect.Label_SystemMessage = Label("SystemMessage", null);
		Add<RewardManager>("RewardManager");
	}

	static GameObject[] Panels(string prefix, string[] names, GameObject parent)
	{
		return Row(names.Length, i => Ob(prefix + names[i], parent));
	}

	static UISprite[] Tabs(string prefix, string[] names, GameObject parent)
	{
		return Row(names.Length, i => Sprite(prefix + names[i], parent));
	}

	static void BuildLobby()
	{
		Managers();
		Add<Admob_Main>("Admob_Main").BannerAdmob = "banner-lobby";
		FullAD full = Add<FullAD>("FullAD");
		full.PersentAds = 100;
		full.InterstitalADMOB = "interstitial-lobby";
		Add<Out_Banner>("Out_Banner");
		Adpopcon_Main pop = Add<Adpopcon_Main>("Adpopcon_Main");
		pop.SdkName = "tapjoy-sdk-key";
		pop.PlacementName = "free-gems";

		string[] tabs = { "Gem", "Gold" };
		Shop_Script shop = Add<Shop_Script>("Shop");
		shop.SPRITE_BTN = Tabs("Shop_Tab_", tabs, null);
		shop.UI_SHOP = Panels("Shop_", tabs, null);
		Add<GoogleIAB_Listener>("Billing").SENDSHOPOB = shop.gameObject;
	}

	static void BuildGame()
	{
		DataTableManager table = Add<DataTableManager>("DataTableManager");
		// Tables are read from the Data folder next to the program. A missing file throws, Command
		// logs it, and the rest of BuildGame is skipped.
		table.csv = Table("Weapon.csv");
		table.csv_Language = Table("Language.csv");
		table.csv_Level = Table("Level.csv");
		table.csv_Monster = Table("Monster.csv");
		Add<DataBaseScript>("DataBaseScript");

		Manager_Effect effects = Add<Manager_Effect>("Manager_Effect");
		effects.EF_HIT = Row(2, i => Engine.Prefab("Hit_" + i));
		effects.EF_TEXT = Row(5, i => TextPrefab("Text_" + i, new[] { Color.red, Color.white, Color.yellow, Color.cyan, Color.green }[i]));
		effects.EF_ETC = Row(4, i => Engine.Prefab("Etc_" + i));

		InGame_ObjectManager objects = Add<InGame_ObjectManager>("InGame_ObjectManager");
		objects.Enemy_Ani = Row(5, i => Named<RuntimeAnimatorController>("Enemy_" + i));
		objects.Hero_Ani_1 = Row(4, i => Named<RuntimeAnimatorController>("K_" + (i + 1)));
		objects.Hero_Ani_2 = Row(4, i => Named<RuntimeAnimatorController>("A_" + (i + 1)));
		objects.Hero_Ani_3 = Row(4, i => Named<RuntimeAnimatorController>("M_" + (i + 1)));
		objects.Hero_Ani_4 = Row(4, i => Named<RuntimeAnimatorController>("P_" + (i + 1)));
		objects.Hero_Ani_5 = Row(4, i => Named<RuntimeAnimatorController>("T_" + (i + 1)));
		objects.Ob_GOLD = Row(3, i => Engine.Prefab("Coin_" + new[] { 1, 10, 100 }[i]));
		objects.Ob_GEM = Engine.Prefab("Gem");
		// An empty array, not null.
		objects.Ob_Skill = new GameObject[0];

		Managers();
		AudioSource music = Add<AudioSource>("BGM");
		music.clip = Named<AudioClip>("battle-theme");
		// BGM_MANAGER and InGameBgm are given one shared AudioSource, so either one stopping or
		// playing it affects the same music.
		Add<BGM_MANAGER>("BGM_MANAGER").Bgm_Source = music;
		Add<InGameBgm>("InGameBgm").Bgm_Source = music;

		Game_Script game = Add<Game_Script>("Game");
		Game_Script_Artipact arti = Add<Game_Script_Artipact>("Artipact");
		Game_Script_Armor armor = Add<Game_Script_Armor>("Armor");
		Game_Script_UI ui = Add<Game_Script_UI>("UI");

		string[] bottom = { "Hero", "Shop", "Cash", "Option" };
		ui.UI_INVEN = Panels("Panel_", bottom, null);
		ui.Sprite_Inven_Background = Tabs("Tab_", bottom, null);
		// These names rely on the order of bottom: 0 Hero, 1 Shop, 2 Cash, 3 Option.
		GameObject heroPanel = ui.UI_INVEN[0], shopPanel = ui.UI_INVEN[1], cashPanel = ui.UI_INVEN[2], optionPanel = ui.UI_INVEN[3];
		string[] top = { "Armor", "Artipact" };
		ui.UI_INVEN_SHOP = Panels("Panel_", top, shopPanel);
		ui.Sprite_Inven_Shop_Background = Tabs("Tab_", top, shopPanel);
		ui.Label_DungeonNum = Label("DungeonNum", null);
		ui.Label_Gold = Label("Gold", null);
		ui.Label_Gem = Label("Gem", null);
		ui.Label_Key = Label("Key", null);
		ui.Label_Name_Player = Row(5, i => Label("Up" + i + "_Name", heroPanel));
		ui.Label_Lv_Player = Row(5, i => Label("Up" + i + "_Lv", heroPanel));
		ui.Label_Damage_Player = Row(5, i => Label("Up" + i + "_Damage", heroPanel));
		ui.Label_Hp_Player = Row(5, i => Label("Up" + i + "_Hp", heroPanel));
		ui.Label_Price_Upgrade_Player = Row(5, i => Label("Up" + i + "_Price", heroPanel));
		ui.Sprite_Button_Upgrade_Player = Row(5, i => Sprite("Up" + i + "_Button", heroPanel));

		GameObject armorPanel = ui.UI_INVEN_SHOP[0];
		armor.Sprite_Hero_ = Row(5, i => Sprite("Armor" + i + "_Hero", armorPanel));
		armor.Sprite_Hero_Armor_ = Row(5, i => Sprite("Armor" + i + "_Next", armorPanel));
		armor.Label_Hero_Armor_Price = Row(5, i => Label("Armor" + i + "_Price", armorPanel));
		armor.Label_Hero_Armor_Name = Row(5, i => Label("Armor" + i + "_Name", armorPanel));
		armor.Label_Hero_Armor_Text = Row(5, i => Label("Armor" + i + "_Text", armorPanel));
		armor.Sprite_Button_HeroArmor = Row(5, i => Sprite("Armor" + i + "_Button", armorPanel));
		// These are the same objects as the button sprites above, not new ones.
		armor.Button_HeroArmor = Row(5, i => armor.Sprite_Button_HeroArmor[i].gameObject);
		armor.Sprite_HeroArmor_Glow = Row(5, i => Sprite("Armor" + i + "_Glow", armorPanel));
		armor.Ob_HeroArmor_Star = Row(5, i => Ob("Armor" + i + "_Star", armorPanel));

		GameObject artiPanel = ui.UI_INVEN_SHOP[1];
		arti.Label_Artipact_Name = Row(9, i => Label("Arti" + i + "_Name", artiPanel));
		arti.Label_Artipact_Text = Row(9, i => Label("Arti" + i + "_Text", artiPanel));
		arti.Label_Artipact_Value = Row(9, i => Label("Arti" + i + "_Value", artiPanel));
		arti.Label_Artipact_Lv = Row(9, i => Label("Arti" + i + "_Lv", artiPanel));
		arti.Label_Artipact_Price = Row(9, i => Label("Arti" + i + "_Price", artiPanel));
		arti.Label_Artipact_Value_Upgrade = Row(9, i => Label("Arti" + i + "_Next", artiPanel));
		arti.Btn_Upgrade_Artipact = Row(9, i => Sprite("Arti" + i + "_Button", artiPanel).gameObject);
		// One maximum level for each of the nine artifact rows.
		arti.MAXLV_ARTIPACT = new[] { 10, 10, 20, 20, 20, 10, 20, 20, 10 };

		Game_Script_Option option = Add<Game_Script_Option>("Option");
		option.URL_FACEBOOK = "https://example.com/facebook";
		option.URL_COMMU = "https://example.com/community";
		option.URL_REVIEW = "https://example.com/review";
		option.Sprite_Sound_Icon = Sprite("Sound_Icon", optionPanel);
		Add<PlayGameServices_Listener>("CloudSave").SENDOPTIONOB = option.gameObject;

		string[] cash = { "Gem", "Gold" };
		Shop_Script_InGame shop = Add<Shop_Script_InGame>("ShopInGame");
		shop.SPRITE_BTN = Tabs("Cash_Tab_", cash, cashPanel);
		shop.UI_SHOP = Panels("Cash_", cash, cashPanel);
		Add<GoogleIAB_Listener>("Billing").SENDSHOPOB = shop.gameObject;

		FullAD_Ingame ad = Add<FullAD_Ingame>("FullAD_Ingame");
		ad.PersentAds = 100;
		ad.InterstitalADMOB = "interstitial-game";
		ad.StartTimeAds = 30f;
		ad.StreamTimeAds = 60f;
		Add<Hide_Banner>("Hide_Banner");
		Adpopcon_Script freeGem = Add<Adpopcon_Script>("FreeGem");
		freeGem.TestMode = true;
		Adpopcon_Listener listener = Add<Adpopcon_Listener>("Adpopcon");
		listener.SENDGETGOLDOB = freeGem.gameObject;
		listener.TestMode = true;
		Add<Test>("Test").idid = 3;
		Add<DissolveOnSceneLoad>("Dissolve").gameObject.AddComponent<Renderer>();
		Add<DissolveRandomPattern>("DissolvePattern").gameObject.AddComponent<Renderer>();

		game.Btn_Skill = Row(5, i => Sprite("Skill" + i, null).gameObject);
		game.Player_Ob = Row(5, i => Unit("Hero" + i, true, i));
		game.Enemy_Ob = Row(5, i => Unit("Enemy" + i, false, i));
		// Must come after Player_Ob is built, since it reads each hero's image animator from it.
		armor.PlayerAnimator = Row(5, i => game.Player_Ob[i].Mon_Ani_Img);
	}

	static GameObject TextPrefab(string name, Color color)
	{
		GameObject text = Engine.Prefab(name);
		text.AddComponent<UILabel>().color = color;
		text.AddComponent<Text_Script>();
		return text;
	}

	// A fighter; its bars are one object each (the frame and its red fill together).
	static MonsterScript Unit(string name, bool player, int num)
	{
		MonsterScript unit = Add<MonsterScript>(name);
		unit.PlayerBool = player;
		unit.Num = num;
		unit.Mon_Ani = unit.gameObject.AddComponent<Animator>();
		unit.Mon_Ani_Img = Ob(name + "_Img", null).AddComponent<Animator>();
		unit.PLAYEROB = unit.Mon_Ani_Img.gameObject;
		unit.GRAVEOB = Sprite(name + "_Grave", null).gameObject;
		// The grave starts hidden.
		unit.GRAVEOB.SetActive(false);
		// Bar_Hp and Bar_Red are one object, so a change through either shows on the same sprite.
		unit.Bar_Hp = unit.Bar_Red = Sprite(name + "_HpBar", null).gameObject;
		unit.Bar_AS = unit.Bar_Red_AS = Sprite(name + "_AsBar", null).gameObject;
		unit.Bar_Lv = Label(name + "_Lv", null).gameObject;
		unit.Bar_Lv.AddComponent<Text_Script>();
		unit.Skill_Pos = unit.transform;
		if (player)
			unit.Mon_Ani_Img.runtimeAnimatorController = Named<RuntimeAnimatorController>(HeroPrefix[num] + "_1");
		return unit;
	}
}
