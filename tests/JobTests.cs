/*
 * Each test opens a fresh Play on the Lobby or Game scene, drives it with host command lines
 * through Do, and reads state back through Play's static helpers: labels, sprite names, active
 * flags, the saved GameData and Game_Script's fields. Through the using static import, Ob, Get,
 * Text, SpriteName, Data and Game are called without a prefix. Many tests first set purse amounts
 * or saved levels directly, so that prices and bonuses can be checked against known numbers.
 * Store, offerwall and cloud-save answers come from the stubs: a purchase pays only after
 * markNextPurchasePaid, a reward exists only after addPendingReward, and snapshots live in memory.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// One test a job (J1 to J17), through the scenes the example builds.
public class JobTests
{
	[Fact]
	public void J01_TablesGiveWeaponDataAndLanguage()
	{
		using (new Play("Game"))
		{
			// The weapon lookup is expected to give the pair damage 150 and attack speed 1.2, the
			// same numbers J02 finds in the log.
			Assert.Equal(new[] { 150f, 1.2f }, DataTableManager.Instance.GetWeaponData(10, 3));
			Assert.Equal("Knight", DataTableManager.Instance.GetLanguageData(180));
			// The language is read from PlayerPrefs, and the test expects the change to take
			// effect on the very next lookup without reloading the scene.
			PlayerPrefs.SetInt("Language", 6);
			Assert.Equal("Вор", DataTableManager.Instance.GetLanguageData(184));
			Assert.Equal(0, DataTableManager.Instance.refLevel[4].MAP_ETC);
			int rows = 0;
			// The header line is not counted: one data line after it gives exactly one callback.
			MADUtils.CSVLoad(new TextAsset { text = "ID,MAP_LV\n1,1\n" }, str => rows++);
			Assert.Equal(1, rows);
		}
	}

	[Fact]
	public void J02_DebugPanelLogsTableEntries()
	{
		using (Play p = new Play("Game"))
		{
			// The debug panel's output reaches the test only through the captured log, which is
			// why the checks below search Log.
			p.Do("click ITEM NAME", "click result", "click Language");
			Assert.Contains("Iron Sword", p.Log);
			Assert.Contains("dam = 150\nat_spped = 1.2", p.Log);
			Assert.Contains("철검", p.Log);
		}
	}

	[Fact]
	public void J03_BattleClearsWavesAndDropsCoinsByDigit()
	{
		using (Play p = new Play("Game"))
		{
			Assert.Equal("Enemy_1", Get<Animator>("Enemy0_Img").runtimeAnimatorController.name);
			// Steps one frame at a time until the wave leaves 1. The cap of 3000 frames keeps a
			// stalled battle from looping forever.
			for (int i = 0; i < 3000 && Data.wave == 1; i++) Host.Frame();
			Assert.True(Ob("Enemy0_Grave").activeSelf);
			// The 24 gold is dropped split by digit: two Coin_10 clones for the tens and four
			// Coin_1 clones for the ones, 2×10 + 4×1 = 24.
			Assert.Equal(24, Data.gold);
			Assert.Equal(2, Engine.objects.Count(o => o.name == "Coin_10(Clone)"));
			Assert.Equal(4, Engine.objects.Count(o => o.name == "Coin_1(Clone)"));
			// After 40 more seconds at least two more waves are expected to have started, and the
			// DungeonNum label must show the same wave.
			p.Do("wait 40");
			Assert.True(Data.wave > 2);
			Assert.Equal("DUNGEON " + Data.wave, Text("DungeonNum"));
		}
	}

	[Fact]
	public void J04_SkillsHitEveryEnemyHealEveryHeroAndHideWithTheirHero()
	{
		using (Play p = new Play("Game"))
		{
			MonsterScript knight = Get<MonsterScript>("Hero0");
			// The expected values show Hero0 at 187 HP. Taking 50 damage first leaves room for
			// skill 3's heal to show.
			knight.HIT(50);
			p.Do("Game Use_Skill 3");
			Assert.Equal(187 - 50 + Game.Skill_DAM[3], knight.HP);
			// A second use straight after the first is expected to leave HP unchanged.
			p.Do("Game Use_Skill 3");
			Assert.Equal(187 - 50 + Game.Skill_DAM[3], knight.HP);

			// Skill 0 is expected to kill both live enemies at once and pay the same 24 gold as
			// clearing the first wave.
			p.Do("Game Use_Skill 0");
			Assert.True(Get<MonsterScript>("Enemy0").Death_Bool);
			Assert.True(Get<MonsterScript>("Enemy1").Death_Bool);
			Assert.Equal(24, Data.gold);

			// Killing Hero1 hides only its own skill button, Skill1, while Skill0 stays shown.
			Get<MonsterScript>("Hero1").HIT(999);
			Assert.False(Ob("Skill1").activeSelf);
			Assert.True(Ob("Skill0").activeSelf);
		}
	}

	[Fact]
	public void J05_HeroUpgradeSpendsGoldAndRaisesTheLevel()
	{
		using (Play p = new Play("Game"))
		{
			// 150 gold covers the first upgrade, which costs 100 (150 − 100 = 50 left). The next
			// price is expected to be 200, and the button alpha is expected to be 0.6 with 50 gold
			// left.
			Game.GOLD = 150;
			p.Do("Game Upgrade_Hero 0");
			Assert.Equal(2, Data.HeroLv[0]);
			Assert.Equal(50, Data.gold);
			Assert.Equal("LV.2", Text("Up0_Lv"));
			Assert.Equal("12", Text("Up0_Damage"));
			Assert.Equal("200", Text("Up0_Price"));
			Assert.Equal(0.6f, Get<UISprite>("Up0_Button").alpha);
		}
	}

	[Fact]
	public void J06_ArmorShopRaisesTheRankAndEverythingThatFollowsIt()
	{
		using (Play p = new Play("Game"))
		{
			// The first armor rank costs 200 (1000 − 200 = 800) and the next is priced 800. The
			// hero's sprite, next-rank sprite, animator and max HP must all follow the new rank.
			Game.GOLD = 1000;
			p.Do("Armor Buy_Hero 0");
			Assert.Equal(1, Data.HeroRank[0]);
			Assert.Equal(800, Data.gold);
			Assert.Equal("K_2", SpriteName("Armor0_Hero"));
			Assert.Equal("K_3", SpriteName("Armor0_Next"));
			Assert.Equal("800", Text("Armor0_Price"));
			Assert.Equal("+50% HP", Text("Armor0_Text"));
			Assert.Equal(Color.green, Get<UISprite>("Armor0_Glow").color);
			Assert.Equal("K_2", Get<Animator>("Hero0_Img").runtimeAnimatorController.name);
			Assert.Equal(225, Game.Player_Data[0].M_HP);
		}
	}

	[Fact]
	public void J07_ArtifactShopSpendsGemsOrKeysAndItsBonusesApply()
	{
		using (Play p = new Play("Game"))
		{
			// Artifact 3 is paid with one key (5 → 4) and artifact 0 with all 50 gems (50 → 0).
			// The HP and time-scale checks expect the bonuses to apply at once, without a reload.
			Game.KEY = 5;
			Game.GEM = 50;
			p.Do("Artipact Buy_Artipact 3", "Artipact Buy_Artipact 0");
			Assert.Equal(4, Game.KEY);
			Assert.Equal(0, Game.GEM);
			Assert.Equal(1, Data.ArtipactLv[3]);
			Assert.Equal("LV.1", Text("Arti3_Lv"));
			Assert.Equal("+10%", Text("Arti3_Next"));
			Assert.Equal(195, Game.Player_Data[0].M_HP);
			// Time.timeScale is a float, so it is compared to three decimal places.
			Assert.Equal(1.05, Time.timeScale, 3);
		}
	}

	[Fact]
	public void J08_InventoryTabsLabelsAndTheInterstitialOnTabZero()
	{
		using (Play p = new Play("Game"))
		{
			// Bottom tab 1 shows the shop panel in place of the hero panel, and top shop tab 1
			// picks artifacts over armor.
			p.Do("UI Select_Bot 1", "UI Select_Top_Shop 1");
			Assert.True(Ob("Panel_Shop").activeSelf);
			Assert.False(Ob("Panel_Hero").activeSelf);
			Assert.Equal(Color.green, Get<UISprite>("Tab_Shop").color);
			Assert.True(Ob("Panel_Artipact").activeSelf);
			Assert.False(Ob("Panel_Armor").activeSelf);

			Game.GOLD = 777;
			// A zero-second wait still steps the host, and the Gold label is expected to show the
			// new purse after it.
			p.Do("wait 0");
			Assert.Equal("777", Text("Gold"));

			// After 31 seconds, going back to bottom tab 0 shows the interstitial.
			p.Do("wait 31", "UI Select_Bot 0");
			Assert.Contains("AdMob: interstitial shown", p.Log);
		}
	}

	[Fact]
	public void J09_OptionsLinksServicesTogglesLanguageAndExit()
	{
		using (Play p = new Play("Game"))
		{
			// toachieve is pressed twice. Between the two presses the log must show both the
			// sign-in and the achievements screen.
			p.Do("Option tofacebook", "Option tocommu", "Option toreview", "Option toachieve", "Option toachieve", "Option toleader");
			Assert.Contains("open link: https://example.com/facebook", p.Log);
			Assert.Contains("open link: https://example.com/community", p.Log);
			Assert.Contains("open link: https://example.com/review", p.Log);
			Assert.Contains("Play Games: signed in", p.Log);
			Assert.Contains("Play Games: achievements shown", p.Log);
			Assert.Contains("Play Games: leaderboards shown", p.Log);

			p.Do("Option BTN_EFFECT");
			Assert.Equal(1, PlayerPrefs.GetInt("effectoff"));
			p.Do("Option Sound_Btn");
			Assert.Equal("volumeoff", SpriteName("Sound_Icon"));

			// Language 1 renames labels already on screen, in the upgrade list and the armor list
			// alike.
			p.Do("Option BTN_LANGUAGE 1");
			Assert.Equal("기사", Text("Up0_Name"));
			Assert.Equal("기사", Text("Armor0_Name"));

			// Application.quit is the stub's record of a quit. It is checked only after a
			// 0.2-second wait.
			p.Do("Option toexit", "wait 0.2");
			Assert.True(Application.quit);
		}
	}

	[Fact]
	public void J09_CloudSaveAndLoadBringTheSavedPurseBack()
	{
		using (Play p = new Play("Game"))
		{
			// The purse is saved at 321 and then zeroed. The load must restore it from the stub's
			// in-memory snapshot and reload through the Loading scene.
			Game.GOLD = 321;
			p.Do("Option tosave", "Option tosave");
			Assert.Equal("Data Save(Complete)", Text("SystemMessage"));
			Assert.Equal(0, Game.Popup_State);

			Game.GOLD = 0;
			// The stub answers loadSnapshot on a later frame, so two seconds pass before the purse
			// and the Gold label are checked.
			p.Do("Option toload", "wait 2");
			Assert.Equal(321, Data.gold);
			Assert.Contains("load level: Loading", p.Log);
			Assert.Equal("321", Text("Gold"));
		}
	}

	[Fact]
	public void J10_LobbyShopTabsPacksAndGoldForGems()
	{
		// The callback runs before the scene loads, so SHOP = 1 is already stored when the lobby
		// opens, and the gold tab is expected to be selected.
		using (Play p = new Play("Lobby", () => PlayerPrefs.SetInt("SHOP", 1)))
		{
			Assert.Equal(Color.green, Get<UISprite>("Shop_Tab_Gold").color);
			p.Do("Shop SelectBtn 0");
			Assert.True(Ob("Shop_Gem").activeSelf);
			Assert.False(Ob("Shop_Gold").activeSelf);

			// Only the next purchase is paid. Pack 0 gives 200 gems, and gold offer 0 trades 20 of
			// them for 500 gold (200 − 20 = 180).
			GoogleIAB.markNextPurchasePaid();
			p.Do("Shop purchase_inapp 0", "wait 1");
			Assert.Equal(200, Data.gem);
			p.Do("Shop GetGold 0");
			Assert.Equal(180, Data.gem);
			Assert.Equal(500, Data.gold);
			Assert.Equal("GET 500 GOLD", Text("SystemMessage"));
		}
	}

	[Fact]
	public void J11_InGameShopUsesTheGamePurse()
	{
		using (Play p = new Play("Game"))
		{
			GoogleIAB.markNextPurchasePaid();
			p.Do("ShopInGame purchase_inapp 1", "ShopInGame GetGold 0");
			Assert.Equal(450, Game.GEM);
			Assert.Equal(500, Game.GOLD);
			// A new DataManager, not the singleton, reads the stored copy. 500 there means the
			// in-game purse was written through to storage.
			Assert.Equal(500, new DataManager().gameData.gold);
		}
	}

	[Fact]
	public void J12_BannersAndTheStartInterstitial()
	{
		using (Play p = new Play("Lobby"))
		{
			// The lobby shows the banner, the Game scene hides it, and returning to the lobby
			// shows it again along with the interstitial.
			Assert.Contains("AdMob: banner banner-lobby shown", p.Log);
			p.Do("load Game");
			Assert.Contains("AdMob: banner hidden", p.Log);
			p.Do("load Lobby");
			Assert.Contains("AdMob: banner shown again", p.Log);
			Assert.Contains("AdMob: interstitial shown", p.Log);
		}
	}

	[Fact]
	public void J13_OfferwallRewardIsPaidIntoGems()
	{
		using (Play p = new Play("Lobby"))
		{
			// The id is expected to be six lower-case hex digits followed by Player, and the same
			// id is handed to IGAWorks.
			string id = PlayerPrefs.GetString("USERID");
			Assert.Matches("^[0-9a-f]{6}Player$", id);
			Assert.Contains("IGAWorks: user id " + id, p.Log);

			p.Do("load Game");
			// The reward is added only after the Game scene loads. Clicking AD opens the
			// offerwall, which the stub closes at once, and the pending reward is expected to be
			// paid into gems.
			IgaworksUnityAOS.IgaworksUnityPluginAOS.addPendingReward("c1", "Free gems", "30", "cv1", "reward1");
			p.Do("click AD");
			Assert.Equal(30, Game.GEM);
			Assert.Equal("GET 30 GEM", Text("SystemMessage"));
			Assert.Contains("FREE GEM : +30", PlayerPrefs.GetString("REWARDLOG"));
		}
	}

	[Fact]
	public void J14_DebugOverlayDrawsTheLastFiveNewestFirst()
	{
		using (Play p = new Play("Game"))
		{
			// Six messages go in, but only five are kept, newest first: slot 0 holds m6, slot 4
			// holds m2, and m1 is dropped.
			for (int i = 1; i <= 6; i++) DebugManager.instance.GetData("m" + i);
			// Stepping the host lets OnGUI fill GUI.drawn with this frame's labels.
			p.Do("wait 0");
			Assert.EndsWith(" m6", DebugManager.instance.DebugText[0]);
			Assert.EndsWith(" m2", DebugManager.instance.DebugText[4]);
			Assert.Contains(GUI.drawn, s => s.EndsWith(" m6"));
			Assert.DoesNotContain(GUI.drawn, s => s.EndsWith(" m1"));
		}
	}

	[Fact]
	public void J15_SavedGameComesBackInANewDataManager()
	{
		using (new Play("Game"))
		{
			// Before anything is saved, a new DataManager reads hero 4's level as 1.
			Assert.Equal(1, new DataManager().gameData.HeroLv[4]);
			Game.GOLD = 11;
			Game.GEM = 22;
			Game.KEY = 33;
			Game.NowWave = 5;
			Data.HeroLv[1] = 4;
			Data.HeroRank[2] = 2;
			Data.ArtipactLv[8] = 7;
			// Saves the purse, wave and three level arrays, then reads them back through a
			// separate DataManager.
			Game.PLAYDATASAVE();
			GameData saved = new DataManager().gameData;
			Assert.Equal(new[] { 11, 22, 33, 5 }, new[] { saved.gold, saved.gem, saved.key, saved.wave });
			Assert.Equal(Data.HeroLv, saved.HeroLv);
			Assert.Equal(Data.HeroRank, saved.HeroRank);
			Assert.Equal(Data.ArtipactLv, saved.ArtipactLv);
		}
	}

	[Fact]
	public void J16_DissolveFallsUntilItStopsAndThePatternIsOffset()
	{
		using (Play p = new Play("Game"))
		{
			Material dissolve = Get<Renderer>("Dissolve").material;
			p.Do("wait 1");
			// After one second the dissolve power is expected between 0.5 and 0.64. After 20 more
			// it is below −0.5, and a further second must leave it exactly unchanged.
			Assert.InRange(dissolve.GetFloat("_DissolvePower"), 0.5f, 0.64f);
			p.Do("wait 20");
			float end = dissolve.GetFloat("_DissolvePower");
			Assert.True(end < -0.5f);
			p.Do("wait 1");
			Assert.Equal(end, dissolve.GetFloat("_DissolvePower"));
			// The dissolve pattern's texture offset is expected to have moved to an x between 1
			// and 10.
			Vector2 offset = Get<Renderer>("DissolvePattern").material.offsets["_DissolveTex"];
			Assert.InRange(offset.x, 1f, 10f);
		}
	}

	[Fact]
	public void J17_MusicPlaysUnlessBgmIsOff()
	{
		using (Play p = new Play("Game"))
		{
			// The BGM source plays from the start, and each press of the BGM option stops or
			// restarts it.
			AudioSource music = Get<AudioSource>("BGM");
			Assert.True(music.isPlaying);
			p.Do("Option BTN_BGM");
			Assert.False(music.isPlaying);
			p.Do("Option BTN_BGM");
			Assert.True(music.isPlaying);
		}
	}
}
