using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks boss health from bullet hits, changes boss sprites as health drops and resets the boss
/// when it dies. Damage depends on the gun stored under the "GunIndex" PlayerPrefs key.
/// </summary>
public class BossHealth : MonoBehaviour
{
	public int bossHealth;
	public Image healthImg;
	public Animator handAnim;
	public SpriteRenderer[] spr;
	public Sprite[] bossSpr;
	public Sprite[] reset;
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Bullet")
		{
			// The health bar falls by damage divided by 1000, matching the 1000 health Reset
			// restores; gun 5 removes 8 health and 0.008 of the bar.
			int i = PlayerPrefs.GetInt("GunIndex");
            if (i == 0)
			{
				bossHealth -= 1;
				healthImg.fillAmount -= 0.001f;
			}
			else if (i == 1)
			{
				bossHealth -= 2;
				healthImg.fillAmount -= 0.002f;
			}
			else if (i == 2)
			{
				ItemGenerate.item.GenIceBroken(col.transform.position).SetActive(true);
				bossHealth -= 4;
				healthImg.fillAmount -= 0.004f;
			}
			else if (i == 3)
			{
				bossHealth -= 4;
				healthImg.fillAmount -= 0.004f;
			}
			else if (i == 4)
			{
				bossHealth -= 4;
				healthImg.fillAmount -= 0.004f;
			}
			else if (i == 5)
			{
				ItemGenerate.item.GenIceBroken(col.transform.position).SetActive(true);
				bossHealth -= 8;
				healthImg.fillAmount -= 0.008f;
			}
			else if (i == 6)
			{
				bossHealth -= 8;
				healthImg.fillAmount -= 0.008f;
			}
			else if (i == 7)
			{
				ItemGenerate.item.GenIceBroken(col.transform.position).SetActive(true);
				bossHealth -= 10;
				healthImg.fillAmount -= 0.01f;
			}
			else if (i == 8)
			{
				bossHealth -= 10;
				healthImg.fillAmount -= 0.01f;
			}
			// Bullets from gun 8 stay active and keep flying.
			if (PlayerPrefs.GetInt("GunIndex") != 8)
			{
				col.gameObject.SetActive(false);
			}
		}
		// The thresholds are checked on every trigger and are cumulative; at health 15 all three
		// sprite changes apply.
		if (bossHealth <= 40)
		{
			spr[0].sprite = bossSpr[0];
			spr[3].sprite = bossSpr[3];
		}
		if (bossHealth <= 30)
		{
			spr[1].sprite = bossSpr[1];
		}
		if (bossHealth <= 20)
		{
			handAnim.enabled = false;
			spr[2].sprite = bossSpr[2];
		}
		// Death adds 200 coins and flags the boss as dead before Reset.
		if (bossHealth <= 0)
		{
			GameManager._GameManager.isBossDie = true;
			GameManager._GameManager.coinAchived += 200;
			Reset();
		}
	}
	/// <summary>
	/// Restores the original sprites, health and bar, then hides the boss so it can be shown again.
	/// </summary>
	void Reset()
	{
		spr[0].sprite = reset[0];
		spr[1].sprite = reset[1];
		spr[2].sprite = reset[2];
		spr[3].sprite = reset[3];
		handAnim.enabled = true;
		bossHealth = 1000;
		healthImg.fillAmount = 1;
		gameObject.SetActive(false);
	}
}
