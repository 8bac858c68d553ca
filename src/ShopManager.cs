/*
 * Runs the gun shop panel in both the menu scene "NewGame" and the "GamePlay" scene, and keeps
 * ownership, the equipped gun and the coin balance in PlayerPrefs under the keys "gunN",
 * "GunIndex" and "coinAchived". Each shop button is wired to a selection handler (ShortGun through
 * Laser, plus Heart). The handler records currentPrice and currentIndex and sets up the buy and
 * equip buttons, and Buy, BuyMainMenu and Equip then act on that stored selection. Start and
 * OnEnable rebuild the highlight, price and tick display from PlayerPrefs. Play restarts the
 * player in GamePlay with the equipped gun's pooling settings, and the loading coroutines switch
 * scenes behind a loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Most GamePlay paths read and write GameManager._GameManager directly, so they assume that
/// singleton is already set.
/// </summary>
public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Found by type in Start and used only when a purchase costs more than the balance, to request
    /// a rewarded video.
    /// </summary>
    private AdsControl adsControl;
    public Text coinText;
    /// <summary>
    /// Scrolling shop list; Start and OnEnable put it back at y = -508 so the list always reopens
    /// at the same scroll position.
    /// </summary>
    public RectTransform content;
    /// <summary>
    /// Large preview of the entry under selection; each selection handler replaces its sprite, and
    /// Equip sets it to the newly equipped gun.
    /// </summary>
    public Image currtenGunImg;
    /// <summary>
    /// Cost of the last tapped entry, written only by the selection handlers and read by Buy and
    /// BuyMainMenu. Before any tap it is 0.
    /// </summary>
    private int currentPrice;
    /// <summary>
    /// Item slot of the last tapped entry: 0–8 for guns and 9 for the heart, and "gun" + slot is
    /// its ownership key. Before any tap it is 0, which Buy treats as the free starter gun and
    /// ignores.
    /// </summary>
    private int currentIndex;
    public Button buy;
    public Button equip;
    public Button buyAtMenu;
    public Button equipAtMenu;
    /// <summary>
    /// Shows GameManager's life count and is visible only while the heart entry is selected.
    /// </summary>
    public Text curretnLife;
    public Image shotGunEquip;
    /// <summary>
    /// Sprite swapped into a hinhCoin image to mark the equipped gun.
    /// </summary>
    public Sprite tickDaMua;
    /// <summary>
    /// One frame per shop entry, with the heart last; the handlers keep exactly one active,
    /// matching the tapped entry.
    /// </summary>
    public Image[] highlight = new Image[10];
    /// <summary>
    /// Preview sprites indexed by item slot, including slot 9 for the heart.
    /// </summary>
    public Sprite[] currentGun = new Sprite[9];
    /// <summary>
    /// Prices are shifted one place down from the slots: gunprice[k] is the cost of slot k + 1,
    /// because slot 0 is free (ShortGun uses 0), and gunprice[8] is the heart.
    /// </summary>
    public int[] gunprice = new int[9];
    /// <summary>
    /// Maps each handler to its item slot by a fixed entry, e.g. M16A1 reads gunIndex[1] and Heart
    /// reads gunIndex[9]; its Length also bounds the ownership and tick loops in Start and
    /// OnEnable.
    /// </summary>
    public int[] gunIndex = new int[9];
    /// <summary>
    /// [0] is always paired with a disabled buy button and [1] with an enabled one.
    /// </summary>
    public Sprite[] buySpr = new Sprite[2];
    /// <summary>
    /// [1] is shown for owned guns; [0] for unowned guns and the heart.
    /// </summary>
    public Sprite[] equipSpr = new Sprite[2];
    /// <summary>
    /// One object per paid gun, indexed by slot minus one, hidden once that gun is owned.
    /// </summary>
    public GameObject[] GiaTien = new GameObject[9];
    /// <summary>
    /// One image per gun slot. It is hidden when the gun is bought, and it is reused as the
    /// equipped marker by switching its sprite to tickDaMua and enabling it.
    /// </summary>
    public Image[] hinhCoin = new Image[9];
    /// <summary>
    /// Shown before either async scene load starts, and left on until the scene switches.
    /// </summary>
    public GameObject Loadingscreen;
    /// <summary>
    /// Coin top-up panels; MoreCoinGamePlay opens moreCoinInGP.
    /// </summary>
    public GameObject moreCoinInGP,moreCoinInMN;
    /// <summary>
    /// Handle of the running async load, shared by both load coroutines.
    /// </summary>
    private AsyncOperation ao;
    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken instance.
    /// </summary>
    public static ShopManager shop;
    /// <summary>
    /// Marks slot 0 as owned on every launch so the starting gun can always be equipped. Since
    /// "GunIndex" reads 0 when unset, a fresh install has that gun both owned and equipped.
    /// </summary>
    private void Awake()
    {
        shop = this;
        PlayerPrefs.SetInt("gun0", 1);
    }

    /// <summary>
    /// Builds the opening view: first entry highlighted, buy disabled, owned guns without price
    /// tags, and only the equipped gun showing its tick.
    /// </summary>
    void Start()
    {
        adsControl = FindObjectOfType<AdsControl>();
        content.anchoredPosition = new Vector2(content.anchoredPosition.x, -508);
        // Starts at 1 so entry 0 stays highlighted while every later entry is switched off.
        for (int i = 1; i < highlight.Length; i++)
        {
            highlight[0].gameObject.SetActive(true);
            highlight[i].gameObject.SetActive(false);
        }
        buy.image.sprite = buySpr[0];
        buy.interactable = false;
        // Slot 0 is skipped because it has no price tag; GiaTien[i - 1] follows the one-place
        // shift.
        for (int i = 1; i < gunIndex.Length; i++)
        {
            if (PlayerPrefs.GetInt("gun" + i.ToString()) == 1)
            {
                GiaTien[i - 1].SetActive(false);
                hinhCoin[i].GetComponent<Image>().enabled = false;
            }

        }
        equip.image.sprite = equipSpr[1];
        // Overrides the loop above for every slot: only the equipped gun's hinhCoin stays enabled,
        // now showing the tick, and all others are hidden. E.g. with GunIndex 3, only hinhCoin[3]
        // is shown.
        for (int i = 0; i < gunIndex.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("GunIndex"))
            {
                hinhCoin[i].GetComponent<Image>().enabled = true;
                hinhCoin[i].sprite = tickDaMua;
                currtenGunImg.sprite = currentGun[i];
            }
            else
            {
                hinhCoin[i].GetComponent<Image>().enabled = false;
            }
        }
        // In GamePlay the life label is filled from GameManager but stays hidden until the heart
        // entry is picked.
        if (Application.loadedLevelName == "GamePlay")
        {
            currtenGunImg.sprite = currentGun[PlayerPrefs.GetInt("GunIndex")];
            curretnLife.text = GameManager._GameManager.life.ToString();
            curretnLife.gameObject.SetActive(false);
        }
        else if (Application.loadedLevelName == "NewGame")
        {
            currtenGunImg.sprite = currentGun[PlayerPrefs.GetInt("GunIndex")];
             
        }
    }

    /// <summary>
    /// Acts only in GamePlay, where Back and Play hide the panel and it is later shown again. Each
    /// time, it resets the highlight, buttons, scroll, life label and ticks to the state Start
    /// sets. Because OnEnable can run before Start, GameManager._GameManager must already exist.
    /// </summary>
    private void OnEnable()
    {
        if (Application.loadedLevelName == "GamePlay")
        {
            for (int i = 1; i < highlight.Length; i++)
            {
                highlight[0].gameObject.SetActive(true);
                highlight[i].gameObject.SetActive(false);
            }
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            // Start leaves equip's interactable state alone; here it is enabled on every reopen.
            equip.interactable = true;
            equip.image.sprite = equipSpr[1];
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, -508);
            curretnLife.text = GameManager._GameManager.life.ToString();
            curretnLife.gameObject.SetActive(false);
            for (int i = 0; i < gunIndex.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("GunIndex"))
                {
                    hinhCoin[i].GetComponent<Image>().enabled = true;
                    hinhCoin[i].sprite = tickDaMua;
                    currtenGunImg.sprite = currentGun[i];
                }
                else
                {
                    hinhCoin[i].GetComponent<Image>().enabled = false;
                }
               
            }
        }
    }

    /// <summary>
    /// Refreshes the coin label every frame from PlayerPrefs, so balance changes made anywhere show
    /// up.
    /// </summary>
    void Update()
    {
        coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();
        // While the shop is open in GamePlay, every active snowNrain object is switched off again
        // on each frame.
        if (Application.loadedLevelName == "GamePlay")
        {
            for (int i = 0; i < GameManager._GameManager.snowNrain.Length; i++)
            {
                if (GameManager._GameManager.snowNrain[i].activeInHierarchy == true)
                {
                    GameManager._GameManager.snowNrain[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Only hides the panel; OnEnable restores its state the next time it is shown in GamePlay.
    /// </summary>
    public void Back()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Loads the menu scene synchronously, without the loading screen.
    /// </summary>
    public void Back1()
    {
        Application.LoadLevel("NewGame");
    }
    /// <summary>
    /// Time scale is global and survives scene loads. It is reset first so the menu does not start
    /// paused, and because the loading coroutine's WaitForSeconds runs in scaled time and would
    /// never end at scale 0.
    /// </summary>
    public void Back2()
    {
        Time.timeScale = 1;
        LoadMenu();
    }
    /// <summary>
    /// The loading screen goes up before the coroutine starts, so it covers the whole load.
    /// </summary>
    public void LoadMenu()
    {
        Loadingscreen.SetActive(true);

        StartCoroutine(LoadMenuWithSliderBar());
    }
    private IEnumerator LoadMenuWithSliderBar()
    {

        ao = SceneManager.LoadSceneAsync("NewGame");
        // Holding activation makes Unity stop progress at 0.9 until the flag is set, which leaves
        // room for the pause below.
        ao.allowSceneActivation = false;

      

        while (!ao.isDone)
        {
            // Once progress reaches 0.9, it waits half a second in scaled time and then lets the
            // scene switch. Every pass yields a frame, so the loop never blocks the main thread.
            if (ao.progress == 0.9f)
            {
                yield return new WaitForSeconds(.5f);
                ao.allowSceneActivation = true;
            }

            yield return null;
        }



    }
    /// <summary>
    /// Restarts play in GamePlay only if at least one life remains; otherwise it just logs. It
    /// re-enables physics, animation, camera follow and controls on the player, unpauses time,
    /// clears "CanFly" and activates the gun object matching "GunIndex".
    /// </summary>
    public void Play()
    {
        if (GameManager._GameManager.life >= 1)
        {

            GameManager._GameManager.obj.SetActive(true);
            GameManager._GameManager.obj.GetComponent<Rigidbody2D>().simulated = true;
            GameManager._GameManager.obj.GetComponent<Rigidbody2D>().gravityScale = 5.5f;

            PlayerMover.playerMove.playerSpeed = 7;
            GameManager._GameManager.obj.GetComponent<Animator>().enabled = true;
            Camera.main.GetComponent<CameraFollow>().enabled = true;
            if (GameManager._GameManager.hideAfterDie.activeInHierarchy == false)
            {
                GameManager._GameManager.hideAfterDie.SetActive(true);
            }
            Time.timeScale = 1f;
            PlayerDie.die.deadPanel.SetActive(false);
            GameManager._GameManager.jumpBtn.SetActive(true);
            GameManager._GameManager.fireBtn.SetActive(true);
            GameManager._GameManager.check = false;
            GameManager._GameManager.obj.GetComponent<Rigidbody2D>().isKinematic = false;

            PlayerPrefs.SetInt("CanFly", 0);
            // Only the equipped gun object stays active; a GunIndex outside gunObj's range leaves
            // them all off.
            for (int i = 0; i < GameManager._GameManager.gunObj.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("GunIndex"))
                {
                    GameManager._GameManager.gunObj[i].SetActive(true);
                }
                else
                {
                    GameManager._GameManager.gunObj[i].SetActive(false);
                }
            }

            // Each slot picks a pool group in ObjectPoolingTest.instance.index and a sub-index on
            // one static. Group 0 uses fireShowEff.currentIndex, group 1 uses FireFly.fireFlyIndex
            // and group 2 uses FireBound.fireBoundIndex. E.g. slot 4 gives group 0 with
            // fireShowEff index 1. Slots 0–5 hide objCountDown and obj3, and any other value sets
            // no pool state at all.
            if (PlayerPrefs.GetInt("GunIndex") == 0)
            {
                if (GameManager._GameManager.objCountDown.activeInHierarchy == true)
                {
                    GameManager._GameManager.objCountDown.SetActive(false);
                }
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                }
                ObjectPoolingTest.instance.index = 0;
                fireShowEff.currentIndex = 0;
            }
            else if (PlayerPrefs.GetInt("GunIndex") == 1)
            {
                if (GameManager._GameManager.objCountDown.activeInHierarchy == true)
                {
                    GameManager._GameManager.objCountDown.SetActive(false);
                }
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                }
                ObjectPoolingTest.instance.index = 1;
                FireFly.fireFlyIndex = 0;

            }
            else if (PlayerPrefs.GetInt("GunIndex") == 2)
            {
                if (GameManager._GameManager.objCountDown.activeInHierarchy == true)
                {
                    GameManager._GameManager.objCountDown.SetActive(false);
                }
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                }
                ObjectPoolingTest.instance.index = 1;
                FireFly.fireFlyIndex = 1;
            }
            else if (PlayerPrefs.GetInt("GunIndex") == 3)
            {
                if (GameManager._GameManager.objCountDown.activeInHierarchy == true)
                {
                    GameManager._GameManager.objCountDown.SetActive(false);
                }
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                }
                ObjectPoolingTest.instance.index = 1;
                FireFly.fireFlyIndex = 2;
            }
            else if (PlayerPrefs.GetInt("GunIndex") == 4)
            {
                if (GameManager._GameManager.objCountDown.activeInHierarchy == true)
                {
                    GameManager._GameManager.objCountDown.SetActive(false);
                }
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                }
                ObjectPoolingTest.instance.index = 0;
                fireShowEff.currentIndex = 1;
            }
            else if (PlayerPrefs.GetInt("GunIndex") == 5)
            {
                if (GameManager._GameManager.objCountDown.activeInHierarchy == true)
                {
                    GameManager._GameManager.objCountDown.SetActive(false);
                }
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                }
                ObjectPoolingTest.instance.index = 2;
                FireBound.fireBoundIndex = 1;
            }
            else if (PlayerPrefs.GetInt("GunIndex") == 6)
            {
                // From slot 6 up, objCountDown is turned on whether or not obj3 was active, and
                // obj3 is always left hidden.
                GameManager._GameManager.objCountDown.SetActive(true);
                ObjectPoolingTest.instance.index = 1;
                FireFly.fireFlyIndex = 3;
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                    GameManager._GameManager.objCountDown.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetInt("GunIndex") == 7)
            {
                GameManager._GameManager.objCountDown.SetActive(true);
                ObjectPoolingTest.instance.index = 2;
                FireBound.fireBoundIndex = 0;
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                    GameManager._GameManager.objCountDown.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetInt("GunIndex") == 8)
            {
                GameManager._GameManager.objCountDown.SetActive(true);
                ObjectPoolingTest.instance.index = 0;
                fireShowEff.currentIndex = 2;
                if (GameManager._GameManager.obj3.activeInHierarchy == true)
                {
                    GameManager._GameManager.obj3.SetActive(false);
                    GameManager._GameManager.objCountDown.SetActive(true);
                }
            }

            // The panel closes only after the player and gun are set up.
            this.gameObject.SetActive(false);
        }
        else
        {
            print("buy more");
        }
    }
    /// <summary>
    /// Clears "showqc" before starting the GamePlay load.
    /// </summary>
    public void Play1()
    {
        PlayerPrefs.SetInt("showqc", 0);
        LoadGamePlay();
    }
    public void LoadGamePlay()
    {
        Loadingscreen.SetActive(true);

        StartCoroutine(LoadLevelWithSliderBar());
    }
    /// <summary>
    /// Same held-activation loop as LoadMenuWithSliderBar, here for the "GamePlay" scene.
    /// </summary>
    private IEnumerator LoadLevelWithSliderBar()
    {

        ao = SceneManager.LoadSceneAsync("GamePlay");
        ao.allowSceneActivation = false;

       

        while (!ao.isDone)
        {
            if (ao.progress == 0.9f)
            {
                yield return new WaitForSeconds(.5f);
                ao.allowSceneActivation = true;
            }

            yield return null;
        }


    }
    /// <summary>
    /// Spends coins on the current selection in GamePlay. Slot 0 is skipped, slots 1–8 buy a gun
    /// once, and slot 9 adds a life.
    /// </summary>
    public void Buy()
    {
        if (currentPrice <= PlayerPrefs.GetInt("coinAchived"))
        {
            // A gun already owned is not charged again, because the inner check needs its key to
            // be 0.
            if (currentIndex != 9 && currentIndex != 0)
            {
                if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
                {
                    PlayerPrefs.SetInt("gun" + currentIndex.ToString(), 1);
                    buy.image.sprite = buySpr[0];
                    buy.interactable = false;
                    equip.image.sprite = equipSpr[1];
                    equip.interactable = true;
                    GiaTien[currentIndex - 1].SetActive(false);
                    hinhCoin[currentIndex].GetComponent<Image>().enabled = false;
                    // E.g. 500 coins and a price of 300 leave 200. The label is refreshed here at
                    // once instead of waiting for Update.
                    PlayerPrefs.SetInt("coinAchived", (PlayerPrefs.GetInt("coinAchived") - currentPrice));
                    coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();
                    PlayerPrefs.Save();
                }

            }
            else if (currentIndex == 9)
            {
                // Caps life at 3: a life is bought only at 2 or less, so at 3 no coins are spent.
                if (GameManager._GameManager.life <= 2)
                {
                    GameManager._GameManager.life++;
                    curretnLife.text = GameManager._GameManager.life.ToString();
                    PlayerPrefs.SetInt("coinAchived", (PlayerPrefs.GetInt("coinAchived") - currentPrice));
                    coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();
                    // The play buttons are enabled because life is now at least 1.
                    GameManager._GameManager.playAtShop.interactable = true;
                    GameManager._GameManager.playAtMoreCoin.interactable = true;

                    // Hearts up to the life count are drawn opaque (alpha 255) and the rest faded
                    // (alpha 55). E.g. life 2 gives hearts 1 and 2 opaque and heart 3 faded.
                    if (GameManager._GameManager.life == 1)
                    {

                        GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(255, 255, 255, 55);
                        GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(255, 255, 255, 55);
                    }

                    if (GameManager._GameManager.life == 2)
                    {

                        GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(255, 255, 255, 55);

                    }

                    if (GameManager._GameManager.life == 3)
                    {

                        GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                        GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                    }

                    PlayerPrefs.Save();

                }
                else
                {
                    print("enough");
                }
            }

        }
        else
        {
            // Reached whenever currentPrice exceeds the balance, whatever the selection, including
            // a gun that is already owned.
            adsControl.RequestRewardBasedVideo();
        }

    }

    /// <summary>
    /// Menu-scene version of Buy. It handles gun slots 1–8 only and never touches GameManager, so a
    /// slot 9 selection has no effect here.
    /// </summary>
    public void BuyMainMenu()
    {
        if (currentPrice <= PlayerPrefs.GetInt("coinAchived"))
        {
            if (currentIndex != 9 && currentIndex != 0)
            {
                if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
                {
                    PlayerPrefs.SetInt("gun" + currentIndex.ToString(), 1);
                    buy.image.sprite = buySpr[0];
                    buy.interactable = false;
                    equip.image.sprite = equipSpr[1];
                    equip.interactable = true;
                    GiaTien[currentIndex - 1].SetActive(false);
                    hinhCoin[currentIndex].GetComponent<Image>().enabled = false;
                    PlayerPrefs.SetInt("coinAchived", (PlayerPrefs.GetInt("coinAchived") - currentPrice));
                    coinText.text = PlayerPrefs.GetInt("coinAchived").ToString();
                    PlayerPrefs.Save();
                }

            }
        }
        else
        {
            adsControl.RequestRewardBasedVideo();


        }
    }

    /// <summary>
    /// Equips the current selection if its "gun" key is 1: it moves the tick there, updates the
    /// preview, stores "GunIndex" and, in GamePlay, copies it to GameManager.equipGun. Other owned
    /// guns lose their tick, and unowned ones are left as they are. If the selection is not owned,
    /// nothing changes except the button.
    /// </summary>
    public void Equip()
    {
        for (int i = 0; i < currentGun.Length; i++)
        {
            if (i == currentIndex && PlayerPrefs.GetInt("gun" + i.ToString()) == 1)
            {
                currtenGunImg.sprite = currentGun[i];
                hinhCoin[i].GetComponent<Image>().enabled = true;
                hinhCoin[i].sprite = tickDaMua;
                PlayerPrefs.SetInt("GunIndex", currentIndex);
                if (Application.loadedLevelName == "GamePlay")
                {
                    GameManager._GameManager.equipGun = PlayerPrefs.GetInt("GunIndex");
                }

            }
            else if (i != currentIndex && PlayerPrefs.GetInt("gun" + i.ToString()) == 1)
            {
                hinhCoin[i].GetComponent<Image>().enabled = false;
            }
            // Runs on each pass, so the button always ends disabled, whether or not a gun was
            // equipped.
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Opens MenuManager's coin canvas, so this needs MenuManager.menuMan set in the scene.
    /// </summary>
    public void MoreCoin()
    {
        MenuManager.menuMan.MoreCoinCanVas.SetActive(true);
    }

    public void MoreCoinGamePlay()
    {
        moreCoinInGP.SetActive(true);
    }
    /// <summary>
    /// Handler for slot 0, the free starting gun. Like every gun handler, it highlights the tapped
    /// entry, records price and slot, sets buy and equip from ownership, sets the preview and hides
    /// the life label in GamePlay. index picks the highlight entry and is also compared with
    /// "GunIndex", so each button's argument must equal its gun's slot.
    /// </summary>
    public void ShortGun(int index)
    {

        // The preview set in this loop is replaced by the fixed slot sprite further down.
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);
                currtenGunImg.sprite = currentGun[i];
            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }

        currentPrice = 0;
        currentIndex = gunIndex[0];
        // Unowned: buy on, equip off. Owned: buy off. Slot 0 is always owned because of Awake.
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }
        currtenGunImg.sprite = currentGun[0];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        // Equip stays off when the entry is already equipped or not owned. E.g. with GunIndex 0,
        // tapping this entry with index 0 leaves equip disabled.
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }

    }
    /// <summary>
    /// Handler for slot 1; its price is gunprice[0] because of the one-place shift.
    /// </summary>
    public void M16A1(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);
                currtenGunImg.sprite = currentGun[i];
            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }

        currentPrice = gunprice[0];
        currentIndex = gunIndex[1];
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }

        currtenGunImg.sprite = currentGun[1];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        // E.g. slot 1 is owned but GunIndex is 3: the first test fails, equip is enabled, and the
        // last test leaves it on.
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Handler for slot 2 at gunprice[1]. Unlike the first two handlers, its highlight loop leaves
    /// the preview alone, and the preview comes only from currentGun[2].
    /// </summary>
    public void Bazoka(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }


        currentPrice = gunprice[1];
        currentIndex = gunIndex[2];
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }
        currtenGunImg.sprite = currentGun[2];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Handler for slot 3 at gunprice[2].
    /// </summary>
    public void Freezer(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }


        currentPrice = gunprice[2];
        currentIndex = gunIndex[3];
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }
        currtenGunImg.sprite = currentGun[3];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Handler for slot 4 at gunprice[3].
    /// </summary>
    public void Light(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }


        currentPrice = gunprice[3];
        currentIndex = gunIndex[4];
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }
        currtenGunImg.sprite = currentGun[4];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Handler for slot 5 at gunprice[4].
    /// </summary>
    public void Flame(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }


        currentPrice = gunprice[4];
        currentIndex = gunIndex[5];
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }
        currtenGunImg.sprite = currentGun[5];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Handler for slot 6 at gunprice[5].
    /// </summary>
    public void Ms07a(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }


        currentPrice = gunprice[5];
        currentIndex = gunIndex[6];
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }
        currtenGunImg.sprite = currentGun[6];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Handler for slot 7 at gunprice[6].
    /// </summary>
    public void Jetpack(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }


        currentPrice = gunprice[6];
        currentIndex = gunIndex[7];
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }
        currtenGunImg.sprite = currentGun[7];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Handler for slot 8 at gunprice[7], the last gun entry.
    /// </summary>
    public void Laser(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }


        currentPrice = gunprice[7];
        currentIndex = gunIndex[8];
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            buy.interactable = true;
            buy.image.sprite = buySpr[1];
            equip.image.sprite = equipSpr[0];
            equip.interactable = false;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            buy.interactable = false;
            buy.image.sprite = buySpr[0];
            equip.image.sprite = equipSpr[1];
        }
        currtenGunImg.sprite = currentGun[8];
        if (currentIndex != 9)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                curretnLife.gameObject.SetActive(false);
            }
        }
        
        if (index == PlayerPrefs.GetInt("GunIndex") && PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 1)
        {
            equip.interactable = false;
        }
        else
        {
            equip.interactable = true;
        }
        if (PlayerPrefs.GetInt("gun" + currentIndex.ToString()) == 0)
        {
            equip.interactable = false;
        }
    }
    /// <summary>
    /// Selects the extra-life entry: slot gunIndex[9] at gunprice[8]. Buy's life branch runs only
    /// if gunIndex[9] holds 9. Buy is always enabled here because Buy itself applies the cap of 3,
    /// and equip is always off. Because it reads GameManager's life for the label, this handler
    /// works only in GamePlay.
    /// </summary>
    public void Heart(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }


        currentPrice = gunprice[8];
        currentIndex = gunIndex[9];
        buy.interactable = true;
        buy.image.sprite = buySpr[1];
        equip.interactable = false;
        equip.image.sprite = equipSpr[0];
        currtenGunImg.sprite = currentGun[9];
        curretnLife.text = GameManager._GameManager.life.ToString();
        curretnLife.gameObject.SetActive(true);


    }

    /// <summary>
    /// Menu-scene heart entry: highlights it and shows the heart sprite, but disables buyAtMenu and
    /// equipAtMenu. currentPrice and currentIndex keep the values from the previous selection.
    /// </summary>
    public void HeartAtMenu(int index)
    {
        for (int i = 0; i < highlight.Length; i++)
        {
            if (i == index)
            {
                highlight[i].gameObject.SetActive(true);

            }
            else
            {
                highlight[i].gameObject.SetActive(false);
            }
        }

        buyAtMenu.interactable = false;
        equipAtMenu.interactable = false;
        currtenGunImg.sprite = currentGun[9];

    }
}
