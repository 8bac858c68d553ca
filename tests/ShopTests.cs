/*
 * Drives the shop and the more-coin panel by clicking buttons in loaded scenes, then checks
 * PlayerPrefs keys, UI widgets and Gm fields. Each test seeds PlayerPrefs before the scene loads:
 * "coinAchived" holds the balance, and a key "gunN" set to 1 marks gun N as owned. OpenShop
 * reaches the GamePlay shop from a known balance, while menu tests load NewGame directly.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Game
{
	// The shop of GamePlay, opened from the dead panel's shop button.
	static void OpenShop(int coins)
	{
		// The balance is written before Load, so the scene reads the seeded value when it starts.
		PlayerPrefs.SetInt("coinAchived", coins);
		Load("GamePlay");
		Click("Shop SetActive true");
		// One frame lets per-frame code run before the test inspects the shop.
		Engine.Frames(1);
	}

	[Fact]
	public void SelectingAGunSetsTheBuyAndEquipButtons()
	{
		// Owning gun 3 but not gun 8 makes the test expect Buy for the Laser and Equip for the
		// Freezer.
		PlayerPrefs.SetInt("gun3", 1);
		OpenShop(0);
		Click("Shop Laser 8");
		Assert.True(Get<Button>("BuyButton").interactable);
		Assert.False(Get<Button>("EquipButton").interactable);
		Click("Shop Freezer 3");
		Assert.False(Get<Button>("BuyButton").interactable);
		Assert.True(Get<Button>("EquipButton").interactable);
	}

	[Fact]
	public void BuyingAGunTakesItsPriceOwnsItAndHidesItsPriceTag()
	{
		OpenShop(1000);
		Click("Shop Laser 8");
		Click("Shop Buy");
		// 1000 coins minus the Laser's price leaves 200, so the Laser costs 800.
		Assert.Equal(200, PlayerPrefs.GetInt("coinAchived"));
		Assert.Equal(1, PlayerPrefs.GetInt("gun8"));
		Assert.False(Find("Price8").activeSelf);
		Assert.True(Get<Button>("EquipButton").interactable);
		// The coin label only shows 200 after a frame, so it is refreshed per frame, not by the
		// purchase itself.
		Engine.Frames(1);
		Assert.Equal("200", Get<Text>("ShopCoins").text);
	}

	[Fact]
	public void WithoutEnoughCoinsBuyAsksForARewardedVideoAndTakesNothing()
	{
		OpenShop(10);
		Click("Shop Laser 8");
		Click("Shop Buy");
		Assert.Equal(10, PlayerPrefs.GetInt("coinAchived"));
		Assert.Equal(0, PlayerPrefs.GetInt("gun8"));
		// printed holds captured output; the test expects a request for a rewarded video instead
		// of a purchase.
		Assert.Contains("rewarded video", printed.ToString());
	}

	[Fact]
	public void EquipSavesTheGunIndex()
	{
		PlayerPrefs.SetInt("gun5", 1);
		OpenShop(0);
		Click("Shop Flame 5");
		Click("Shop Equip");
		Assert.Equal(5, PlayerPrefs.GetInt("GunIndex"));
		Assert.Equal(5, Gm.equipGun);
		Assert.True(Get<Image>("Coin5").enabled);
		Assert.False(Get<Button>("EquipButton").interactable);
	}

	[Fact]
	public void ALifeCostsItsPriceAndNoMoreThanThreeAreHeld()
	{
		OpenShop(20);
		Click("Shop Heart 9");
		Assert.True(Find("LifeText").activeSelf);
		Click("Shop Buy");
		// With three lives already held, Buy leaves life at 3 and the balance at 20.
		Assert.Equal(3, Gm.life);
		Assert.Equal(20, PlayerPrefs.GetInt("coinAchived"));
		Gm.life = 1;
		Click("Shop Buy");
		Assert.Equal(2, Gm.life);
		// One life costs 5: 20 becomes 15 as life rises from 1 to 2.
		Assert.Equal(15, PlayerPrefs.GetInt("coinAchived"));
		Assert.Equal("2", Get<Text>("LifeText").text);
		// With two lives, the third heart is dimmed to alpha 55/255 and the second stays white.
		Assert.Equal(new Color(1, 1, 1, 55 / 255f), Get<Image>("Heart3").color);
		Assert.Equal(Color.white, Get<Image>("Heart2").color);
	}

	[Fact]
	public void TheMenusShopBuysGunsButNoLifeAndOpensMoreCoin()
	{
		PlayerPrefs.SetInt("coinAchived", 100);
		Load("NewGame");
		Click("Shop M16A1 1");
		Click("Shop BuyMainMenu");
		Assert.Equal(50, PlayerPrefs.GetInt("coinAchived"));
		Assert.Equal(1, PlayerPrefs.GetInt("gun1"));
		Click("Shop HeartAtMenu 9");
		Assert.False(Get<Button>("BuyButton").interactable);
		Assert.False(Get<Button>("EquipButton").interactable);
		Click("Shop MoreCoin");
		Assert.True(Find("MoreCoinPanel").activeSelf);
	}

	[Fact]
	public void BackClosesTheShopAndBack1AndBack2GoToTheMenu()
	{
		OpenShop(0);
		Click("Shop Back");
		Assert.False(Find("Shop").activeSelf);
		Click("Shop Back1");
		Assert.Equal("NewGame", Application.loadedLevelName);
		OpenShop(0);
		// Time is paused here so the test can check that Back2 restores timeScale to 1.
		Time.timeScale = 0;
		Click("Shop Back2");
		Assert.True(Find("LoadingScreen").activeSelf);
		RunUntil(() => Application.loadedLevelName == "NewGame", 60);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Play1GoesIntoGamePlayAfterTheLoadingScreen()
	{
		PlayerPrefs.SetInt("showqc", 1);
		Load("NewGame");
		Click("Shop Play1");
		Assert.Equal(0, PlayerPrefs.GetInt("showqc"));
		Assert.True(Find("LoadingScreen").activeSelf);
		Engine.Frames(20);
		// After 20 frames the menu is still loaded, so the switch to GamePlay waits behind the
		// loading screen.
		Assert.Equal("NewGame", Application.loadedLevelName);
		RunUntil(() => Application.loadedLevelName == "GamePlay", 30);
		Assert.NotNull(Find("Player"));
	}

	[Fact]
	public void FreeGoldWithNoNetworkSaysNoInternet()
	{
		Load("NewGame");
		Click("Shop MoreCoin");
		Click("MoreCoinPanel Buy");
		Assert.True(Find("AdsNotice").activeSelf);
		Assert.Equal("NO INTERNET", Get<Text>("NoticeLine1").text);
		Assert.Equal("0", Get<Text>("Views0").text);
	}

	[Fact]
	public void FreeGoldCountsAViewFillsTheBoxAndThenAsksToPlayAgain()
	{
		Load("NewGame");
		// Setting checkNet by hand stands in for a live connection.
		TestNetWorkConnect.current.checkNet = true;
		Click("Shop MoreCoin");
		Click("MoreCoinPanel Buy");
		// The first view fills box 0, pays 10 coins and moves currentBox to 1.
		Assert.Equal("1", Get<Text>("Views0").text);
		Assert.Equal(1, PlayerPrefs.GetInt("currentBox"));
		Assert.Equal(10, PlayerPrefs.GetInt("coinAchived"));
		Assert.Equal("10", Get<Text>("MoreCoinCoins").text);
		Assert.Equal("0", Get<Text>("Views1").text);
		Click("MoreCoinPanel Buy");
		// A second view right away is refused with PLAY AGAIN, and no view is counted toward box
		// 1.
		Assert.Equal("PLAY AGAIN", Get<Text>("NoticeLine1").text);
		Assert.Equal("0", Get<Text>("Views1").text);
		Click("Shop Play1");
		Click("MoreCoinPanel Buy");
		Assert.Equal("1", Get<Text>("Views1").text);
		Engine.Frames(1);
		// After the box change and a frame, only the current box's button is expected to be
		// clickable.
		Assert.False(Get<Button>("Box0").interactable);
		Assert.True(Get<Button>("Box1").interactable);
		Assert.False(Get<Button>("Box2").interactable);
	}

	[Fact]
	public void EachBoxTakesExactlyItsRequiredViews()
	{
		Load("NewGame");
		Click("Shop MoreCoin");
		Click("MoreCoinPanel Buy1");
		Click("MoreCoinPanel Buy1");
		Assert.Equal(1, PlayerPrefs.GetInt("currentBox"));
		Click("MoreCoinPanel Buy1");
		Assert.Equal(2, PlayerPrefs.GetInt("currentBox"));
		Assert.Equal(30, PlayerPrefs.GetInt("coinAchived"));
	}

	[Fact]
	public void WithNoNetworkTheCheckStaysFalse()
	{
		Load("NewGame");
		// 100 frames with 20 ms sleeps gives the network check about two seconds to finish.
		for (int i = 0; i < 100; i++)
		{
			Engine.Frame();
			Thread.Sleep(20);
		}
		Assert.False(TestNetWorkConnect.current.checkNet);
	}
}
