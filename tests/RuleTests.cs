/*
 * Each test drives a fresh Play into a corner case and checks that nothing is bought, paid or
 * shown that should not be: missing money, top levels, an out-of-range language, ad rules,
 * repeated offerwall keys, refused purchases, a missing snapshot, a lost battle and an empty enemy
 * slot. Most start from the scene's empty purse, where every price fails. Store and offerwall
 * results come from the stubs, which refuse every unmarked purchase and drop a reward once its key
 * has been given.
 */
using UnityEngine;
using Xunit;
using static Play;

// The rules and error paths the jobs rest on.
public class RuleTests
{
	[Fact]
	public void NotEnoughGoldGemsOrKeysBuysNothing()
	{
		using (Play p = new Play("Game"))
		{
			// With the starting purse at zero, each kind of buy fails with its own message, and
			// none of the levels or ranks change.
			p.Do("Game Upgrade_Hero 0");
			Assert.Equal("NOT ENOUGH GOLD", Text("SystemMessage"));
			Assert.Equal(Color.red, Get<UILabel>("SystemMessage").color);
			p.Do("Armor Buy_Hero 0");
			Assert.Contains("NOT ENOUGH MONEY", p.Log);
			p.Do("Artipact Buy_Artipact 0");
			Assert.Equal("NOT ENOUGH GEM", Text("SystemMessage"));
			p.Do("Artipact Buy_Artipact 2");
			Assert.Equal("NOT ENOUGH KEY", Text("SystemMessage"));
			p.Do("ShopInGame GetGold 0");
			Assert.Equal("NOT ENOUGH GEMS", Text("SystemMessage"));
			Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { Data.HeroLv[0], Data.HeroRank[0], Data.ArtipactLv[0], Data.ArtipactLv[2] });
			Assert.Equal(0, Data.gold);
			// The lobby shop shows the same message as the in-game shop when gems are short.
			p.Do("load Lobby", "Shop GetGold 0");
			Assert.Equal("NOT ENOUGH GEMS", Text("SystemMessage"));
		}
	}

	[Fact]
	public void MaxLevelChargesNothingAndRankThreeHidesTheArmorButton()
	{
		using (Play p = new Play("Game"))
		{
			Game.KEY = 100;
			// Level 20 counts as the top for artifact 2: the buy shows MAX LV and charges no keys.
			Data.ArtipactLv[2] = 20;
			p.Do("Artipact Buy_Artipact 2");
			Assert.Equal("MAX LV", Text("SystemMessage"));
			Assert.Equal(100, Game.KEY);

			// From rank 2 one more buy reaches rank 3. That hides the armor button and turns the
			// glow cyan.
			Data.HeroRank[0] = 2;
			Game.GOLD = 5000;
			p.Do("Armor GetHeroArmor", "Armor Buy_Hero 0");
			Assert.Equal(3, Data.HeroRank[0]);
			Assert.False(Ob("Armor0_Button").activeSelf);
			Assert.Equal(Color.cyan, Get<UISprite>("Armor0_Glow").color);
		}
	}

	[Fact]
	public void LanguagePastTenGivesAnEmptyName()
	{
		using (new Play("Game"))
		{
			// Any language index past the table's columns is expected to give an empty name rather
			// than fail.
			PlayerPrefs.SetInt("Language", 11);
			Assert.Equal("", DataTableManager.Instance.GetLanguageData(180));
		}
	}

	[Fact]
	public void NoInterstitialOnTheFirstLaunchNorWhileAdIsOne()
	{
		// A first launch with nothing stored shows no interstitial, even after a second.
		using (Play p = new Play("Lobby"))
		{
			p.Do("wait 1");
			Assert.DoesNotContain("interstitial shown", p.Log);
		}
		// With ad stored as 1, neither the lobby banner nor any interstitial appears across scene
		// loads and tab changes.
		using (Play p = new Play("Lobby", () => PlayerPrefs.SetInt("ad", 1)))
		{
			p.Do("load Lobby", "load Game", "wait 31", "UI Select_Bot 1", "UI Select_Bot 0");
			Assert.DoesNotContain("interstitial shown", p.Log);
			Assert.DoesNotContain("banner banner-lobby shown", p.Log);
		}
	}

	[Fact]
	public void InGameInterstitialWaitsForTheIntervalAfterOne()
	{
		using (Play p = new Play("Game"))
		{
			// Switching tabs right away shows no interstitial. After 31 seconds, two round trips
			// show exactly one.
			p.Do("UI Select_Bot 1", "UI Select_Bot 0");
			Assert.DoesNotContain("interstitial shown", p.Log);
			p.Do("wait 31", "UI Select_Bot 1", "UI Select_Bot 0", "UI Select_Bot 1", "UI Select_Bot 0");
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(p.Log, "interstitial shown"));
		}
	}

	[Fact]
	public void AnOfferwallRewardIsPaidOncePerKey()
	{
		using (Play p = new Play("Game"))
		{
			IgaworksUnityAOS.IgaworksUnityPluginAOS.addPendingReward("c1", "Free gems", "30", "cv1", "reward1");
			// The second pending reward reuses key reward1 and pays nothing. A new key, reward2,
			// pays its 5 gems, 30 + 5 = 35.
			p.Do("click AD");
			IgaworksUnityAOS.IgaworksUnityPluginAOS.addPendingReward("c1", "Free gems", "30", "cv1", "reward1");
			p.Do("click AD");
			Assert.Equal(30, Game.GEM);
			IgaworksUnityAOS.IgaworksUnityPluginAOS.addPendingReward("c1", "Free gems", "5", "cv1", "reward2");
			p.Do("click AD");
			Assert.Equal(35, Game.GEM);
		}
	}

	[Fact]
	public void AnUnpaidPurchaseShowsError707AndGivesNoGems()
	{
		using (Play p = new Play("Lobby"))
		{
			// Without markNextPurchasePaid the stub fails the purchase with unpaid. Both shops are
			// expected to show ERROR 707 and add no gems.
			p.Do("Shop purchase_inapp 3");
			Assert.Equal("ERROR 707", Text("SystemMessage"));
			p.Do("load Game", "ShopInGame purchase_inapp 0");
			Assert.Equal("ERROR 707", Text("SystemMessage"));
			Assert.Equal(0, Data.gem);
		}
	}

	[Fact]
	public void LoadingWithNoSnapshotSaysSo()
	{
		using (Play p = new Play("Game"))
		{
			// The stub finds no snapshot. The message turns red, the popup closes and no level is
			// loaded.
			p.Do("Option toload", "Option toload");
			Assert.Equal("hasDataAvailable", Text("SystemMessage"));
			Assert.Equal(Color.red, Get<UILabel>("SystemMessage").color);
			Assert.Equal(0, Game.Popup_State);
			Assert.DoesNotContain("load level", p.Log);
		}
	}

	[Fact]
	public void WhenAllHeroesDieTheSameWaveStartsAgainWithTheirOwnLevels()
	{
		using (Play p = new Play("Game"))
		{
			Data.HeroLv[0] = 3;
			// DataGetSkill is called so that the raised level reaches the heroes' data before the
			// battle is lost.
			Game.DataGetSkill();
			// Killing all five heroes ends the battle (state 1) and hides the skills. After 2.5
			// seconds the same wave restarts with full HP and hero 0 still at level 3.
			for (int i = 0; i < 5; i++) Get<MonsterScript>("Hero" + i).HIT(9999);
			Assert.Equal(1, Game_Script.Game_State);
			Assert.False(Ob("Skill0").activeSelf);
			p.Do("wait 2.5");
			Assert.Equal(0, Game_Script.Game_State);
			Assert.False(Get<MonsterScript>("Hero0").Death_Bool);
			Assert.Equal(Game.Player_Data[0].M_HP, Get<MonsterScript>("Hero0").HP);
			Assert.Equal("3", Text("Hero0_Lv"));
			Assert.True(Ob("Skill0").activeSelf);
			Assert.Equal(1, Data.wave);
		}
	}

	[Fact]
	public void AnEmptyEnemySlotStaysHiddenAndPaysNothing()
	{
		using (Play p = new Play("Game"))
		{
			// The third enemy slot starts dead with its image hidden. Giving it 1000 gold must not
			// change the 24 paid for the two real enemies, nor stop the wave from advancing to 2.
			MonsterScript empty = Get<MonsterScript>("Enemy2");
			Assert.True(empty.Death_Bool);
			Assert.False(Ob("Enemy2_Img").activeSelf);
			empty.GOLD = 1000;
			Get<MonsterScript>("Enemy0").HIT(999);
			Get<MonsterScript>("Enemy1").HIT(999);
			Assert.Equal(24, Data.gold);
			Assert.Equal(2, Data.wave);
		}
	}
}
