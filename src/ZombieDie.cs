/*
 * Kills a zombie on contact with a bullet or the player. Each kill spawns an effect and a coin
 * bonus, adds one kill and one coin, and saves the total kill count and coin count to PlayerPrefs.
 */
using UnityEngine;

public class ZombieDie : MonoBehaviour {
	public bool check;
	/// <summary>
	/// Awake overwrites these statics, so they refer to the last zombie that woke and reset the
	/// kill flag.
	/// </summary>
	public static ZombieDie zbdie;
	public static bool zombiekill;
	private void Awake()
	{
		zbdie = this;
		zombiekill = false;
	}
	public void Die()
	{
		gameObject.SetActive(false);
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Bullet")
		{
			zombiekill = true;
			int i = PlayerPrefs.GetInt("GunIndex");
			// Guns 2, 3, 4, 5 and 7 produce an ice-break effect and sound; every other index,
			// including 0, 1, 6 and 8, produces blood. The bitwise | evaluates every comparison.
			if (i == 2 | i == 3 | i == 4 | i == 5 | i == 7)
			{
				AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[0]);
				ItemGenerate.item.GenIceBroken(gameObject.transform.position).SetActive(true);
				// The coin bonus appears 3 units above the zombie.
				ItemGenerate.item.CoinBonus(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y + 3f));
				zombiekill = true;
			}
			else
			{
				ItemGenerate.item.GenBlood(gameObject.transform.position).SetActive(true);
				ItemGenerate.item.CoinBonus(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y + 3f));
			}
			GameManager._GameManager.killNumber += 1;
			GameManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
			PlayerPrefs.SetInt("totalKill", PlayerPrefs.GetInt("totalKill") + 1);
			GameManager._GameManager.coinAchived += 1;
			GameManager._UIManager.SetConAchived(GameManager._GameManager.coinAchived);
			PlayerPrefs.SetInt("coinAchived", GameManager._GameManager.coinAchived);
			PlayerPrefs.Save();
			Die();
		}
		else if (col.tag == "Player")
		{
			ItemGenerate.item.GenBlood(gameObject.transform.position).SetActive(true);
			GameManager._GameManager.killNumber += 1;
			GameManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
			PlayerPrefs.SetInt("totalKill", PlayerPrefs.GetInt("totalKill") + 1);
			GameManager._GameManager.coinAchived += 1;
			GameManager._UIManager.SetConAchived(GameManager._GameManager.coinAchived);
			PlayerPrefs.SetInt("coinAchived", GameManager._GameManager.coinAchived);
			PlayerPrefs.Save();
			Die();
		}
	}
}
