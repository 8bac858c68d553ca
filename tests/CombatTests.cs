/*
 * Loads the GamePlay scene and either fires through the pooled bullet command or places the player
 * and boss by hand, then steps frames and checks kills, saved coins, and the boss's health and
 * movement. The base class clears PlayerPrefs and resets the time scale first, so the saved values
 * checked here come only from the round itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : Game
{
	[Fact]
	public void ABulletKillsAZombieForAKillAndASavedCoin()
	{
		Load("GamePlay");
		Click("BulletPool Fire");
		// Runs at most 90 frames for the bullet to reach and disable the zombie. The blood effect
		// is a clone, so it is found by its (Clone) name.
		RunUntil(() => !Find("Zombie").activeSelf, 90);
		Assert.Equal(1, Gm.killNumber);
		Assert.Equal(1, PlayerPrefs.GetInt("coinAchived"));
		Assert.Equal(1, PlayerPrefs.GetInt("totalKill"));
		Assert.True(Find("BloodFx(Clone)").activeSelf);
	}

	[Fact]
	public void TheLegOnAZombiesHeadKillsIt()
	{
		Load("GamePlay");
		// Drops the player at x 18, y 0.25 onto the zombie; one frame of contact must be enough
		// for the kill.
		Teleport(18, 0.25f);
		Engine.Frames(1);
		Assert.False(Find("Zombie").activeSelf);
		Assert.Equal(1, Gm.killNumber);
		Assert.Equal(1, PlayerPrefs.GetInt("coinAchived"));
	}

	[Fact]
	public void ABulletKillsABirdForFiveSavedCoins()
	{
		Load("GamePlay");
		Teleport(22, -2);
		Click("BulletPool Fire");
		RunUntil(() => !Find("Bird").activeSelf, 60);
		Assert.Equal(5, PlayerPrefs.GetInt("coinAchived"));
		Assert.Equal(3, Gm.life);
	}

	[Fact]
	public void AMarkerBringsOutItsZombieAndHidesWhenItIsGone()
	{
		Load("GamePlay");
		Assert.False(Find("MarkerZombie").activeSelf);
		Click("ZombieMarker InstantiateZb");
		Assert.Equal(10, At("MarkerZombie").x);
		Engine.Frames(1);
		Assert.True(Get<SpriteRenderer>("ZombieMarker").enabled);
		Click("BulletPool Fire");
		RunUntil(() => !Find("MarkerZombie").activeSelf, 60);
		Engine.Frames(1);
		Assert.False(Get<SpriteRenderer>("ZombieMarker").enabled);
	}

	/// <summary>
	/// Gun 2 deals 4, so health goes from 1000 to 996 and the bar fills to 1 - 4/1000 = 0.996. Gun
	/// 8 deals 10, giving 990 and 0.99, and its bullet is still active after the hit.
	/// </summary>
	[Theory]
	[InlineData(2, 4, false)]
	[InlineData(8, 10, true)]
	public void BulletsHurtTheBossByTheSavedGunsDamage(int gun, int damage, bool bulletGoesOn)
	{
		PlayerPrefs.SetInt("GunIndex", gun);
		Load("GamePlay");
		Find("Boss").transform.position = new Vector3(5, -2);
		Click("BulletPool Fire");
		Engine.Frames(15);
		var health = Get<BossHealth>("Boss");
		Assert.Equal(1000 - damage, health.bossHealth);
		Assert.Equal(1 - damage / 1000f, health.healthImg.fillAmount, 4);
		Assert.Equal(bulletGoesOn, ObjectPoolingTest.instance.listObjPools[0].activeSelf);
	}

	[Fact]
	public void TheBossAtZeroGivesTwoHundredCoinsAndResets()
	{
		Load("GamePlay");
		Find("Boss").transform.position = new Vector3(5, -2);
		Get<BossHealth>("Boss").bossHealth = 1;
		Click("BulletPool Fire");
		Engine.Frames(15);
		Assert.Equal(200, Gm.coinAchived);
		Assert.True(Gm.isBossDie);
		Assert.Equal(1000, Get<BossHealth>("Boss").bossHealth);
		Assert.Equal(1, Get<BossHealth>("Boss").healthImg.fillAmount);
		Assert.False(Find("Boss").activeSelf);
	}

	[Fact]
	public void TheBossStaysInViewAheadOfTheRunningPlayer()
	{
		Load("GamePlay");
		Teleport(90, -2);
		Engine.Frames(600);
		Assert.InRange(At("Boss").x, At("Player").x, Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x);
	}

	[Fact]
	public void TheBossTurnsAtTheScreensEdge()
	{
		Load("GamePlay");
		var boss = Get<Boss>("Boss");
		// Starts the boss 0.01 inside the right screen edge, moving right at 9, so one frame takes
		// it past the edge and the speed flips sign.
		boss.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x - 0.01f, 1);
		boss.bossSpeed = 9;
		Engine.Frames(1);
		Assert.Equal(-9, boss.bossSpeed);
	}

	[Fact]
	public void TheBossHandSendsOutABirdThatFliesLeftAndHidesOutOfView()
	{
		Load("GamePlay");
		var bird = Find("BossBird(Clone)");
		Assert.False(bird.activeSelf);
		RunUntil(() => bird.activeSelf, 130);
		float x = bird.transform.position.x;
		Engine.Frames(10);
		Assert.True(bird.transform.position.x < x - 1);
		RunUntil(() => !bird.activeSelf, 240);
		Assert.True(bird.transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x);
	}

	[Fact]
	public void TheChasingBossLeavesAndIsDestroyedAtFiveHundred()
	{
		Load("GamePlay");
		// Stops the player's body so it stays at x 500 while the chasing boss runs. A null Find
		// then means the boss was destroyed, not just hidden.
		Get<Rigidbody2D>("Player").simulated = false;
		Teleport(500, -2);
		Engine.Frames(2);
		Assert.Equal(12, Get<Rigidbody2D>("ChasingBoss").velocity.x);
		Engine.Frames(121);
		Assert.Null(Find("ChasingBoss"));
	}
}
