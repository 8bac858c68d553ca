using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public static GameManager _GameManager;
	public static UIManager _UIManager;
	public static int fly;
	public int life = 3;
	public int killNumber;
	public int coinAchived;
	public int distanceAchived;
	public int equipGun;
	// Update reads the saved coins while it is clear: at the start, and after ShopManager.Play clears it.
	public bool check;
	public bool isBossDie;
	public GameObject bgInjury;
	public GameObject liveHeart1, liveHeart2, liveHeart3;
	public GameObject obj;
	public GameObject obj1, obj3, objCountDown;
	public GameObject dieeff, deadCharacter;
	public GameObject jumpBtn, fireBtn, hideAfterDie;
	public GameObject deadPanel;
	public GameObject[] gunObj;
	public GameObject[] snowNrain;
	// The bullet pool of each gun, as ShopManager.Play picks it.
	public int[] gunType = { 0, 1, 1, 1, 0, 2, 1, 2, 0 };
	public Button playAtShop, playAtMoreCoin;
	float startX;
	void Awake()
	{
		_GameManager = this;
		_UIManager = FindObjectOfType<UIManager>();
		equipGun = PlayerPrefs.GetInt("GunIndex");
		// PlayerDie.deadPanel is hidden in the Inspector, so it is handed on here before its Start.
		obj.GetComponent<PlayerDie>().deadPanel = deadPanel;
	}
	void Start()
	{
		startX = obj.transform.position.x;
		for (int i = 0; i < gunObj.Length; i++)
			gunObj[i].SetActive(i == equipGun);
		ObjectPoolingTest.instance.index = gunType[equipGun];
	}
	void Update()
	{
		if (!check)
		{
			check = true;
			coinAchived = PlayerPrefs.GetInt("coinAchived");
			_UIManager.SetConAchived(coinAchived);
		}
		distanceAchived = (int)(obj.transform.position.x - startX);
	}
	public void NewRecord()
	{
		PlayerPrefs.SetInt("highScore", distanceAchived);
	}
}
