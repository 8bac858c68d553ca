/*
 * Handles the player's death: it reports distance and kills to the UI, calls NewRecord when the
 * high score is met, saves the equipped gun to PlayerPrefs and maps it onto pool and effect
 * indices. DieNm is the on-screen death: it spawns a dead character, stops the camera, hides guns
 * and controls, then Wait shows the dead panel after 1.5 seconds and freezes time. OutScreenDie
 * shows the panel at once and calls showAds, with no corpse or freeze. Awake fills the static die
 * reference.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PlayerDie : MonoBehaviour {

	[HideInInspector]
	public GameObject dieObj;

	public Sprite[] dieSprite = new Sprite[2];

	[HideInInspector]
	public GameObject deadPanel;

	/// <summary>
	/// Set in Awake to the instance that woke last, so other scripts can reach this component
	/// without a lookup.
	/// </summary>
	public static PlayerDie die;

	Animator animator;

	private AdsControl adsvideo;


	// Use this for initialization

	void Awake () {
		adsvideo = FindObjectOfType<AdsControl>();
		die = this;
	}

	void Start () {
		
		animator = GetComponent<Animator> ();
		// deadPanel is hidden from the Inspector, so other code must assign it before Start runs
		// or this line throws.
		deadPanel.SetActive (false);
	}

	public void DieNm()
	{
		
		UIManager._UIManager.SetYouRan (GameManager._GameManager.distanceAchived);

		UIManager._UIManager.SetYouKill (GameManager._GameManager.killNumber);

		Instantiate (GameManager._GameManager.deadCharacter, transform.position, Quaternion.identity);

		this.GetComponent<Rigidbody2D> ().velocity = new Vector2 (15, 0f);

		Camera.main.GetComponent<CameraFollow> ().enabled = false;

		// The bound comes from gunType but the index reads gunObj, so gunObj must be at least as
		// long as gunType.
		for(int i=0; i<GameManager._GameManager.gunType.Length; i++)
		{
			if (GameManager._GameManager.gunObj [i].activeInHierarchy) {

				GameManager._GameManager.gunObj [i].SetActive (false);
			}


		}

		if (GameManager._GameManager.obj3.activeInHierarchy) {
			
			GameManager._GameManager.obj3.SetActive (false);
		}

		if (PlayerGetGun.getGun.obj.activeInHierarchy) {
			
			PlayerGetGun.getGun.obj.SetActive (false);
		}

		GameManager._GameManager.jumpBtn.SetActive (false);
		GameManager._GameManager.fireBtn.SetActive (false);

		// Because of >=, equalling the stored best also counts. If "highScore" was never saved,
		// GetInt returns 0, so any non-negative distance qualifies.
		if (GameManager._GameManager.distanceAchived >= PlayerPrefs.GetInt ("highScore")) {
			GameManager._GameManager.NewRecord ();
		}

		// The value read back picks the pool index and a per-effect index. For example, gun 5
		// gives pool 2 and fireBoundIndex 1. Guns 3 and 6 map the same way, and a value outside
		// 0–8 leaves every index unchanged.
		PlayerPrefs.SetInt ("GunIndex", GameManager._GameManager.equipGun);

		if (PlayerPrefs.GetInt ("GunIndex") == 0)
		{
			ObjectPoolingTest.instance.index = 0;
			fireShowEff.currentIndex = 0;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 1)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 0;

		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 2)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 1;


		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 3)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 2;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 4)
		{
			ObjectPoolingTest.instance.index = 0;
			fireShowEff.currentIndex = 1;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 5)
		{
			ObjectPoolingTest.instance.index = 2;
			FireBound.fireBoundIndex = 1;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 6)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 2;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 7)
		{
			ObjectPoolingTest.instance.index = 2;
			FireBound.fireBoundIndex = 0;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 8)
		{
			ObjectPoolingTest.instance.index = 0;
			fireShowEff.currentIndex = 2;
		}

		// The player is hidden and taken out of physics while the dead character is shown in its
		// place.
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.GetComponent<Rigidbody2D>().simulated = false;

		// Moves obj to 30% of the screen width and 70% of its height, in world space. On a
		// 1920×1080 screen that is the world point of pixel (576, 756).
		GameManager._GameManager.obj.transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width * 0.3f, 0)).x, Camera.main.ScreenToWorldPoint (new Vector2 (0, Screen.height * 0.7f)).y);

		StartCoroutine(Wait ());

	}


	IEnumerator Wait()
	{
		// Real-time wait, so a timeScale of 0 cannot stall it.
		yield return new WaitForSecondsRealtime (1.5f);

		GameManager._GameManager.hideAfterDie.SetActive (false);
		deadPanel.SetActive (true);
		// The sprite is re-enabled before the object is deactivated, so it shows again when the
		// player is reactivated.
		this.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.SetActive( false);

		// Pauses all scaled time once the dead panel is up.
		Time.timeScale = 0;
	}

	public void OutScreenDie()
	{
		UIManager._UIManager.SetYouRan (GameManager._GameManager.distanceAchived);

		UIManager._UIManager.SetYouKill (GameManager._GameManager.killNumber);
		GameManager._GameManager.obj.SetActive (false);

		GameManager._GameManager.obj.transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width * 0.3f, 0)).x, Camera.main.ScreenToWorldPoint (new Vector2 (0, Screen.height*0.7f)).y);

		deadPanel.SetActive (true);

		print ("adsvideo");
		// adsvideo comes from FindObjectOfType in Awake. If the scene has no AdsControl it is
		// null, and this call throws.
		adsvideo.showAds();



		GameManager._GameManager.jumpBtn.SetActive (false);
		GameManager._GameManager.fireBtn.SetActive (false);

		if (GameManager._GameManager.distanceAchived >= PlayerPrefs.GetInt ("highScore")) {
			GameManager._GameManager.NewRecord ();
		}

		// Same gun-to-index mapping as in DieNm. The two chains must be changed together.
		PlayerPrefs.SetInt ("GunIndex", GameManager._GameManager.equipGun);

		if (PlayerPrefs.GetInt ("GunIndex") == 0)
		{
			ObjectPoolingTest.instance.index = 0;
			fireShowEff.currentIndex = 0;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 1)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 0;

		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 2)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 1;


		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 3)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 2;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 4)
		{
			ObjectPoolingTest.instance.index = 0;
			fireShowEff.currentIndex = 1;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 5)
		{
			ObjectPoolingTest.instance.index = 2;
			FireBound.fireBoundIndex = 1;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 6)
		{
			ObjectPoolingTest.instance.index = 1;
			FireFly.fireFlyIndex = 2;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 7)
		{
			ObjectPoolingTest.instance.index = 2;
			FireBound.fireBoundIndex = 0;
		}
		else if (PlayerPrefs.GetInt ("GunIndex") == 8)
		{
			ObjectPoolingTest.instance.index = 0;
			fireShowEff.currentIndex = 2;
		}
	}





}
