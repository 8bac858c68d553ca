/*
 * Drives the runner in GamePlay with keys, teleports and frames, then checks position, lives,
 * hearts, saved scores, and the dead panel and shop that follow a death. Several deaths are set up
 * by lowering life to 1 and teleporting onto the barrel at x 38.5, so the saved distance reads 38.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Game
{
	/// <summary>
	/// The dimmed heart colour: 85 of 255 is about 0.333, so red and alpha drop to 0.333 while
	/// green and blue stay 1. It is compared by value with each Image colour.
	/// </summary>
	static Color Dim => new Color32(85, 255, 255, 85);

	[Fact]
	public void RunsRightJumpsOnSpaceStopsAtTheWallAndCountsTheDistance()
	{
		Load("GamePlay");
		// The player is first enabled before its Start runs, and its OnEnable turns the animator on.
		Assert.Empty(Engine.errors);
		Engine.Frames(60);
		Assert.InRange(At("Player").x, 6.5f, 7.5f);
		// Distance is the player's x cut to an int, so an x of 7.2 reads 7.
		Assert.Equal((int)At("Player").x, Gm.distanceAchived);
		Input.Press("space");
		Engine.Frames(10);
		Input.Release("space");
		Assert.True(At("Player").y > 0);
		// From x 536 the player runs into the wall and must stop between 538.9 and 539.5.
		Teleport(536, -2);
		Engine.Frames(120);
		Assert.InRange(At("Player").x, 538.9f, 539.5f);
	}

	[Theory]
	[InlineData("Barrel", 38.5f)]
	[InlineData("Rock", 48.5f)]
	[InlineData("Spikes", 58.5f)]
	[InlineData("LegZombie", 68.5f)]
	[InlineData("Bird", 0)]
	public void EachHazardTakesALifeAndDimsAHeart(string hazard, float x)
	{
		Load("GamePlay");
		// The bird moves, so the player is put 2 units left of wherever it is; the other hazards
		// sit at fixed x.
		Teleport(hazard == "Bird" ? At("Bird").x - 2 : x, -2);
		RunUntil(() => Gm.life < 3, 60);
		Engine.Frames(5);
		Assert.Equal(2, Gm.life);
		Assert.Equal(Dim, Get<Image>("Heart3").color);
		Assert.NotEqual(Dim, Get<Image>("Heart2").color);
	}

	[Fact]
	public void TheBarrelHurtsOnlyOnTheGroundAndTheRockOnlyOnce()
	{
		Load("GamePlay");
		// At y -1.2 the player is off the ground by the barrel, so 30 frames there must cost no
		// life. The rock is then passed twice for a single loss.
		Teleport(40, -1.2f);
		Engine.Frames(30);
		Assert.Equal(3, Gm.life);
		Teleport(48.5f, -2);
		Engine.Frames(30);
		Teleport(48.5f, -2);
		Engine.Frames(30);
		Assert.Equal(2, Gm.life);
	}

	[Fact]
	public void DeathAtZeroLivesSavesTheRoundThenShowsTheDeadPanelAndStopsTime()
	{
		PlayerPrefs.SetInt("dietime", 2);
		Load("GamePlay");
		Gm.life = 1;
		Gm.equipGun = 4;
		Teleport(38.5f, -2);
		RunUntil(() => Gm.life == 0);
		Assert.Equal(3, PlayerPrefs.GetInt("dietime"));
		Assert.Equal(38, PlayerPrefs.GetInt("highScore"));
		Assert.Equal(4, PlayerPrefs.GetInt("GunIndex"));
		// The panel must still be hidden 85 frames after the death and must be shown by 95.
		Engine.Frames(85);
		Assert.False(Find("DeadPanel").activeSelf);
		Engine.Frames(10);
		Assert.True(Find("DeadPanel").activeSelf);
		Assert.False(Find("HUD").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("38", Get<Text>("YouRan").text);
	}

	[Fact]
	public void ARunShorterThanTheRecordKeepsTheRecord()
	{
		PlayerPrefs.SetInt("highScore", 1000);
		Load("GamePlay");
		Gm.life = 1;
		Teleport(38.5f, -2);
		RunUntil(() => Gm.life == 0);
		Assert.Equal(1000, PlayerPrefs.GetInt("highScore"));
	}

	[Fact]
	public void FallingIntoTheGapEndsTheRoundWithTheDeadPanel()
	{
		Load("GamePlay");
		Teleport(78, -2);
		RunUntil(() => Find("DeadPanel").activeSelf, 120);
		Assert.False(Find("Player").activeSelf);
		Assert.Equal(3, Gm.life);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GamePlayStartsWithTheEquippedGunAndShowsTheSavedCoins()
	{
		PlayerPrefs.SetInt("GunIndex", 5);
		PlayerPrefs.SetInt("coinAchived", 10);
		Load("GamePlay");
		Assert.Equal("10", Get<Text>("Coins").text);
		for (int i = 0; i < 9; i++) Assert.Equal(i == 5, Find("Gun" + i).activeSelf);
		Click("BulletPool Fire");
		Assert.Equal("BoundBullet(Clone)", ObjectPoolingTest.instance.listObjPools.Find(b => b.activeSelf).name);
	}

	[Fact]
	public void PlayRestartsOnlyWithABoughtLifeAndShowsTheEquippedGun()
	{
		PlayerPrefs.SetInt("coinAchived", 12);
		PlayerPrefs.SetInt("GunIndex", 3);
		Load("GamePlay");
		Gm.life = 1;
		Teleport(38.5f, -2);
		RunUntil(() => Find("DeadPanel").activeSelf);
		Click("Shop SetActive true");
		Engine.Frames(1);
		Click("Shop Play");
		// Play without a bought life leaves the round dead and time stopped.
		Assert.True(Find("DeadPanel").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Click("Shop Heart 9");
		Click("Shop Buy");
		Assert.Equal(1, Gm.life);
		// The bought heart costs 5 of the 12 saved coins.
		Assert.Equal(7, PlayerPrefs.GetInt("coinAchived"));
		Click("Shop Play");
		Engine.Frames(30);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("DeadPanel").activeSelf);
		Assert.False(Find("Shop").activeSelf);
		Assert.True(Find("Player").activeSelf);
		Assert.True(At("Player").x > 40);
		for (int i = 0; i < 9; i++) Assert.Equal(i == 3, Find("Gun" + i).activeSelf);
		// The coins that the shop spent are read again, so the next kill's save keeps them spent.
		Assert.Equal(7, Gm.coinAchived);
	}
}
