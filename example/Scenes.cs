/*
 * Builds the scenes NewGame and GamePlay in code. Register hands each builder to Engine.AddScene,
 * and Engine.LoadScene runs the named one later. Each builder makes GameObjects through the
 * helpers at the end, then fills the scripts' public fields as Inspector values would. Both scenes
 * share Shop, MoreCoinPanel and Services. GamePlay hangs the templates for run-time copies under
 * an inactive Prefabs object.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: the scenes NewGame and GamePlay, built in code with the objects and
// Inspector values that the scripts use, and blank placeholder art.
public static class Scenes
{
	public static void Register()
	{
		// Registering only stores the builder, so nothing is created until the scene loads.
		// Registering the same name again replaces the earlier builder.
		Engine.AddScene("NewGame", NewGame);
		Engine.AddScene("GamePlay", GamePlay);
	}

	static void NewGame()
	{
		var canvas = Obj("Canvas", 0, 0);
		var menu = Obj("MenuManager", 0, 0).AddComponent<MenuManager>();
		var shop = Shop(canvas, false);
		// The menu's buy and equip buttons are the same Button objects as the shop's own.
		shop.buyAtMenu = shop.buy;
		shop.equipAtMenu = shop.equip;
		// MoreCoinPanel creates this panel hidden.
		menu.MoreCoinCanVas = MoreCoinPanel(canvas).gameObject;
		Services(canvas);
	}

	static void GamePlay()
	{
		var ground = LayerMask.NameToLayer("Ground");
		// A gap from 80 to 83, and a wall at 540, past the distance of 500 where the chasing boss leaves.
		Solid("Ground1", 30, -5, 100, 4, ground);
		// Ground1 spans 30 ± 50, so -20 to 80. Ground2 spans 321.5 ± 238.5, so 83 to 560. Both
		// tops lie at -5 + 4/2 = -3, the level the other pieces stand on.
		Solid("Ground2", 321.5f, -5, 477, 4, ground);
		Solid("Wall", 541, 2, 2, 10, ground);

		// At y -2 with a box 2 high, the player's bottom sits at -3, on the ground's top.
		var player = Obj("Player", 0, -2);
		player.AddComponent<SpriteRenderer>().sprite = Art("boy");
		player.AddComponent<Rigidbody2D>().gravityScale = 5.5f;
		player.AddComponent<Animator>();
		var mover = player.AddComponent<PlayerMover>();
		mover.playerSpeed = 7;
		mover.playerJumpForce = 18;
		mover.col = Box(player, 1, 2, false);
		// This point is 0.05 below the box's bottom edge at -1, just under the feet.
		mover.checkGroundPos = Obj("GroundCheck", 0, -1.05f, player).transform;
		// This point is 0.15 past the box's right edge at 0.5.
		mover.checkwall = Obj("WallCheck", 0.65f, 0, player).transform;
		mover.idle = Arts("idle", 2);
		mover.hurt = Arts("hurt", 2);
		var die = player.AddComponent<PlayerDie>();
		die.dieSprite = Arts("die", 2);
		var look = player.AddComponent<PlayerSprite>();
		look.playerBoy = Art("boy");
		look.playerGirl = Art("girl");
		var leg = Obj("Leg", 0, -0.9f, player);
		leg.tag = "Leg";
		// A trigger tagged Leg, spanning -1.05 to -0.75 from the player's centre.
		Box(leg, 0.8f, 0.3f);
		player.AddComponent<PlayerGetGun>().obj = Obj("GunFire", 0.8f, 0, player, false);
		// GameManager shows only the equipped one.
		var guns = Enumerable.Range(0, 9).Select(i => Piece("Gun" + i, player, 0.5f)).ToArray();

		// The camera's x of 3.56 against the player's 0 is the offset that CameraFollow.Start
		// records.
		var cam = Obj("Main Camera", 3.56f, 0);
		cam.tag = "MainCamera";
		// The view is 10 high and, at the stub's 1920 by 1080, about 17.78 wide. From x 3.56 it
		// covers about -5.33 to 12.45; ObjectPoolingTest hides bullets that leave it.
		cam.AddComponent<Camera>().orthographicSize = 5;
		cam.AddComponent<CameraFollow>().player = player.transform;

		var canvas = Obj("Canvas", 0, 0);
		var hud = Obj("HUD", 0, 0, canvas);
		var ui = Obj("UIManager", 0, 0).AddComponent<UIManager>();
		// The coin count sits on the HUD, while the run distance and kill count sit on the dead
		// panel.
		ui.coinAchived = Label("Coins", "0", hud);
		var deadPanel = Obj("DeadPanel", 0, 0, canvas);
		ui.youRan = Label("YouRan", "0", deadPanel);
		ui.youKill = Label("YouKill", "0", deadPanel);

		// An inactive parent keeps every template under it inactive in the hierarchy, so Show
		// lists none of them and the frame loop runs none of their scripts.
		var prefabs = Obj("Prefabs", 0, 0, null, false);
		var gm = Obj("GameManager", 0, 0).AddComponent<GameManager>();
		gm.obj = player;
		gm.deadPanel = deadPanel;
		gm.hideAfterDie = hud;
		gm.liveHeart1 = Picture("Heart1", hud).gameObject;
		gm.liveHeart2 = Picture("Heart2", hud).gameObject;
		gm.liveHeart3 = Picture("Heart3", hud).gameObject;
		gm.jumpBtn = Btn("JumpButton", hud).gameObject;
		gm.fireBtn = Btn("FireButton", hud).gameObject;
		gm.bgInjury = Picture("Injury", canvas, false).gameObject;
		gm.obj1 = Obj("Obj1", 0, 0, canvas, false);
		gm.obj3 = Obj("Obj3", 0, 0, canvas, false);
		gm.objCountDown = Obj("CountDown", 0, 0, canvas, false);
		gm.dieeff = Piece("DieEffect", prefabs);
		gm.deadCharacter = Piece("DeadCharacter", prefabs);
		// There are nine guns, one per entry of GameManager.gunType, so the saved GunIndex must
		// lie in 0 to 8.
		gm.gunObj = guns;
		gm.snowNrain = new[] { Obj("Snow", 0, 0), Obj("Rain", 0, 0) };

		var items = Obj("ItemGenerate", 0, 0).AddComponent<ItemGenerate>();
		items.blood = BloodDrop("BloodFx", prefabs);
		items.birdBlood = BloodDrop("BirdBlood", prefabs);
		items.iceBroken = Piece("IceBroken", prefabs);
		items.coinBonus = Piece("CoinBonus", prefabs);

		var audio = Obj("AudioEff", 0, 0);
		var eff = audio.AddComponent<AudioEff>();
		eff.audioEffSource = audio.AddComponent<AudioSource>();
		eff.exploresion = Enumerable.Range(0, 5).Select(i => new AudioClip { name = "explosion" + i }).ToArray();
		eff.soundEff = new[] { new AudioClip { name = "jump" } };

		var pool = Obj("BulletPool", 0, 0).AddComponent<ObjectPoolingTest>();
		// ObjectPoolingTest.Awake makes amount copies of each prefab in this order. With 10 each,
		// pool 0 is list items 0 to 9, pool 1 is 10 to 19 and pool 2 is 20 to 29.
		pool.bullets = new[] { "Bullet", "FlyBullet", "BoundBullet" }.Select(n =>
		{
			var b = Piece(n, prefabs);
			b.tag = "Bullet";
			// ObjectPoolingTest.Update reads each active bullet's Collider2D bounds, so every
			// template needs this box.
			Box(b, 0.4f, 0.2f);
			b.AddComponent<Rigidbody2D>().isKinematic = true;
			return b;
		}).ToArray();

		// Ahead of the player, in its path.
		var marker = Piece("ZombieMarker", null, 10, -2);
		// A trigger at x 10, with a zombie made as its child at the same spot and handed to
		// InstantiateZombie.
		var spawner = marker.AddComponent<InstantiateZombie>();
		spawner.col = Box(marker, 1, 2);
		spawner.zbToInstantiate = Zombie("MarkerZombie", 0, 0, marker);
		Zombie("Zombie", 18, -2, null);
		var bird = Piece("Bird", null, 30, -2);
		bird.AddComponent<Bird>().birdSpeed = -2;
		bird.AddComponent<BirdDie>();
		Box(bird, 1, 1);
		// Barrel, rock, spikes and LegZombie follow every 10 units from 40 to 70. Each box's
		// bottom sits at -3; for the spikes, -2.75 - 0.5/2 = -3.
		Box(Piece("Barrel", null, 40, -2.5f), 1, 1).gameObject.AddComponent<GiveDamPlayer>();
		var rock = Piece("Rock", null, 50, -2.5f);
		rock.AddComponent<ItemGiveDam>().coll = Box(rock, 1, 1);
		Box(Piece("Spikes", null, 60, -2.75f), 1, 0.5f).gameObject.AddComponent<SkipeGiveDamage>();
		Box(Piece("LegZombie", null, 70, -2), 1, 2, false).gameObject.AddComponent<LegZombie>();

		// It moves within the view, so it goes with the camera.
		var boss = Piece("Boss", cam, 4.44f, 1);
		Box(boss, 3, 3);
		var bossBody = boss.AddComponent<Boss>();
		bossBody.bossSpeed = 9;
		bossBody.virtcalSpeed = 1;
		boss.AddComponent<Animator>();
		var hand = Piece("BossHand", boss, -1.5f, 0);
		var handAnim = hand.AddComponent<Animator>();
		// The stub Animator sends GenBirdAtBoss to the hand's scripts whenever state bosshand is
		// played.
		handAnim.events["bosshand"] = "GenBirdAtBoss";
		var bossHand = hand.AddComponent<BossHand>();
		bossHand.anim = handAnim;
		bossHand.listBird = new List<GameObject>();
		bossHand.bird = Piece("BossBird", prefabs);
		bossHand.bird.AddComponent<BossBird>().col = Box(bossHand.bird, 1, 1);
		var health = boss.AddComponent<BossHealth>();
		health.bossHealth = 1000;
		health.healthImg = Picture("BossHealthBar", canvas);
		health.handAnim = handAnim;
		// Four renderers, one per body part. bossSpr and reset hold four sprites each, matching
		// that count.
		health.spr = new[] { "BossBody", "BossHead", "BossArm", "BossLeg" }.Select(n => Piece(n, boss).GetComponent<SpriteRenderer>()).ToArray();
		health.bossSpr = Arts("bossHurt", 4);
		health.reset = Arts("boss", 4);

		var chaser = Piece("ChasingBoss", null, -3.5f, -2);
		Box(chaser, 2, 2);
		chaser.AddComponent<Rigidbody2D>();
		// It starts 3.5 behind the player, with a solid 2 by 2 box.
		chaser.AddComponent<BossMove>().playerPos = player.transform;

		var blood = BloodDrop("Blood", null);
		// BloodDrop leaves it at the origin; this moves it to x 5, on the player's path.
		blood.transform.position = new Vector3(5, -2);
		var handEff = Obj("HandEff", 3, -2).AddComponent<HandEff>();
		handEff.hand = new[] { Piece("Hand0", handEff.gameObject), Piece("Hand1", handEff.gameObject) };

		var shop = Shop(canvas, true);
		shop.moreCoinInGP = MoreCoinPanel(canvas).gameObject;
		gm.playAtShop = Btn("ShopPlay", shop.gameObject);
		gm.playAtMoreCoin = Btn("MoreCoinPlay", shop.moreCoinInGP);
		Services(canvas);
	}

	// The shop's ten items: nine guns and a life.
	static ShopManager Shop(GameObject canvas, bool inGamePlay)
	{
		var panel = Obj("Shop", 0, 0, canvas, !inGamePlay);
		var shop = panel.AddComponent<ShopManager>();
		shop.coinText = Label("ShopCoins", "0", panel);
		shop.content = Obj("ShopContent", 0, 0, panel).AddComponent<RectTransform>();
		shop.currtenGunImg = Picture("CurrentGun", panel);
		shop.buy = Btn("BuyButton", panel);
		shop.equip = Btn("EquipButton", panel);
		shop.curretnLife = Label("LifeText", "", panel);
		shop.shotGunEquip = Picture("ShotGunEquip", panel);
		shop.tickDaMua = Art("tick");
		shop.highlight = Enumerable.Range(0, 10).Select(i => Picture("Highlight" + i, panel)).ToArray();
		shop.currentGun = Arts("gun", 10);
		// There are nine prices, against ten gun sprites, ten highlights and gun indices 0 to 9.
		shop.gunprice = new[] { 50, 100, 150, 200, 300, 400, 500, 800, 5 };
		shop.gunIndex = Enumerable.Range(0, 10).ToArray();
		shop.buySpr = Arts("buy", 2);
		shop.equipSpr = Arts("equip", 2);
		// Price labels 1 to 9 show gunprice[0] to gunprice[8], so Price1 reads 50 and Price9 reads
		// 5.
		shop.GiaTien = Enumerable.Range(1, 9).Select(i => Label("Price" + i, shop.gunprice[i - 1].ToString(), panel).gameObject).ToArray();
		shop.hinhCoin = Enumerable.Range(0, 10).Select(i => Picture("Coin" + i, panel)).ToArray();
		// It hangs under the canvas, not the shop panel, so it does not follow the panel's shown
		// or hidden state.
		shop.Loadingscreen = Label("LoadingScreen", "Loading...", canvas).gameObject;
		shop.Loadingscreen.SetActive(false);
		return shop;
	}

	// Six boxes; each takes its count of ad views and pays its coins.
	static FreeGold MoreCoinPanel(GameObject canvas)
	{
		var panel = Obj("MoreCoinPanel", 0, 0, canvas, false);
		var gold = panel.AddComponent<FreeGold>();
		gold.buyBtn = Enumerable.Range(0, 6).Select(i => Btn("Box" + i, panel)).ToArray();
		gold.totalClick = Enumerable.Range(0, 6).Select(i => Label("Views" + i, "0", panel)).ToArray();
		// Box i needs i + 1 views and pays 10 × (i + 1). Box 0 needs 1 view and pays 10; box 5
		// needs 6 and pays 60.
		gold.clickRequier = Enumerable.Range(0, 6).Select(i => Label("Need" + i, (i + 1).ToString(), panel)).ToArray();
		gold.coinExchange = Enumerable.Range(0, 6).Select(i => Label("Reward" + i, (10 * (i + 1)).ToString(), panel)).ToArray();
		gold.adsNotAvailable = Obj("AdsNotice", 0, 0, panel, false);
		gold.fistLine = Label("NoticeLine1", "", gold.adsNotAvailable);
		gold.secondLine = Label("NoticeLine2", "", gold.adsNotAvailable);
		panel.AddComponent<MoreCoin>().coin = Label("MoreCoinCoins", "", panel);
		return gold;
	}

	// The network check, the ad stand-ins and the no-internet notice.
	static void Services(GameObject canvas)
	{
		Obj("Network", 0, 0).AddComponent<TestNetWorkConnect>();
		var ads = Obj("Ads", 0, 0);
		ads.AddComponent<AdsControl>();
		ads.AddComponent<GoogleAdsDemo>();
		ads.AddComponent<GoogleMobileAdsDemoScript>();
		var notice = Label("NoInternet", "No internet connection", canvas).gameObject;
		notice.AddComponent<Nointernet>();
		notice.SetActive(false);
	}

	/// <summary>
	/// The parent is set first, so x and y are taken relative to it; the active state is set last.
	/// </summary>
	static GameObject Obj(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y);
		g.SetActive(active);
		return g;
	}

	static GameObject Piece(string name, GameObject parent, float x = 0, float y = 0)
	{
		var g = Obj(name, x, y, parent);
		g.AddComponent<SpriteRenderer>().sprite = Art(name);
		return g;
	}

	static void Solid(string name, float x, float y, float width, float height, int layer)
	{
		var g = Obj(name, x, y);
		g.tag = "Ground";
		g.layer = layer;
		Box(g, width, height, false);
	}

	static GameObject Zombie(string name, float x, float y, GameObject parent)
	{
		var zombie = Piece(name, parent, x, y);
		Box(zombie, 1, 2);
		zombie.AddComponent<ZombieDie>();
		var head = Obj(name + "Head", 0, 0, zombie);
		var headBox = Box(head, 0.8f, 0.4f);
		// The head box runs from 1.0 to 1.4 above the zombie's centre (offset 1.2 ± 0.2), just
		// over the body's top at 1.
		headBox.offset = new Vector2(0, 1.2f);
		head.AddComponent<HeadZombie>().coll = headBox;
		return zombie;
	}

	static GameObject BloodDrop(string name, GameObject parent)
	{
		var g = Piece(name, parent);
		Box(g, 0.3f, 0.3f, false);
		var blood = g.AddComponent<Blood>();
		blood.rb = g.AddComponent<Rigidbody2D>();
		blood.anim = g.AddComponent<Animator>();
		return g;
	}

	static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = true)
	{
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	static Sprite Art(string name) => new Sprite { name = name };
	/// <summary>
	/// Names count from 0, so Arts("idle", 2) gives idle0 and idle1.
	/// </summary>
	static Sprite[] Arts(string name, int count) => Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray();

	static Text Label(string name, string text, GameObject parent)
	{
		var label = Obj(name, 0, 0, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(string name, GameObject parent, bool active = true)
	{
		var image = Obj(name, 0, 0, parent, active).AddComponent<Image>();
		image.sprite = Art(name);
		return image;
	}

	static Button Btn(string name, GameObject parent)
	{
		var g = Obj(name, 0, 0, parent);
		// The Image goes on first because the stub Button finds its image through
		// GetComponent<Image> on the same object.
		g.AddComponent<Image>();
		return g.AddComponent<Button>();
	}
}
