/*
 * Handles a bird's collisions: a bullet hit counts a kill and awards coins, and a player hit costs
 * the player one life. Both paths update the shared GameManager counters, refresh the UI through
 * GameManager._UIManager and save the coin total to PlayerPrefs at once. When the player's life
 * reaches zero, the same handler runs the whole game-over sequence through the shared singletons.
 */
using UnityEngine;
using UnityEngine.UI;

public class BirdDie : MonoBehaviour
{
	/// <summary>
	/// Static flag set on every bullet kill of any bird; it is never cleared in this class.
	/// </summary>
	public static bool birdkill;
	public void Die()
	{
		gameObject.SetActive(false);
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		// A bullet kill adds 1 to killNumber and 5 to coinAchived; for example, 40 coins become 45
		// and are saved immediately.
		if (col.tag == "Bullet")
		{
			ItemGenerate.item.GenBirdBlood(gameObject.transform.position).SetActive(true);
			GameManager._GameManager.killNumber++;
			birdkill = true;
			GameManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
			GameManager._GameManager.coinAchived += 5;
			GameManager._UIManager.SetConAchived(GameManager._GameManager.coinAchived);
			PlayerPrefs.SetInt("coinAchived", GameManager._GameManager.coinAchived);
			PlayerPrefs.Save();
			Die();
		}
		// Touching the player also counts as a kill and pays 5 coins, but only while at least one
		// life remains, and the bird itself stays active.
		if (col.tag == "Player")
		{
			GameManager._GameManager.bgInjury.SetActive(true);
			GameManager.fly = 2;
			if (PlayerMover.playerMove.whichPlayer == 0)
			{
				PlayerMover.playerMove.animator.Play("boyHurt");
				AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[2]);
			}
			else if (PlayerMover.playerMove.whichPlayer == 1)
			{
				PlayerMover.playerMove.animator.Play("girlHurt");
				AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[3]);
			}
			
			// With life already 0 the hurt animation and sound still play, but nothing else
			// changes.
			if (GameManager._GameManager.life >= 1)
			{
				GameManager._GameManager.life--;
				GameManager._GameManager.killNumber++;
				GameManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
				GameManager._GameManager.coinAchived += 5;
				GameManager._UIManager.SetConAchived(GameManager._GameManager.coinAchived);
				PlayerPrefs.SetInt("coinAchived", GameManager._GameManager.coinAchived);
				PlayerPrefs.Save();
				// The heart dimmed follows the life left after the decrement: from 3 to 2 dims
				// liveHeart3, from 2 to 1 dims liveHeart2, from 1 to 0 dims liveHeart1.
				if (GameManager._GameManager.life == 2)
				{
					GameManager._GameManager.liveHeart3.GetComponent<Image>().color = new Color32(85, 255, 255, 85);
				}
				if (GameManager._GameManager.life == 1)
				{
					GameManager._GameManager.liveHeart2.GetComponent<Image>().color = new Color32(85, 255, 255, 85);
				}
				else if (GameManager._GameManager.life == 0)
				{
					PlayerPrefs.SetInt("dietime", PlayerPrefs.GetInt("dietime") + 1);
					// Every active pooled object is switched off so nothing keeps moving after
					// death.
					foreach (GameObject item in ObjectPoolingTest.instance.listObjPools)
					{
						if (item.activeInHierarchy)
						{
							item.SetActive(false);
						}
					}
					PlayerMover.playerMove.check = false;
					PlayerDie.die.DieNm();
					if(GameManager._GameManager.obj1.activeInHierarchy)
                    {
						GameManager._GameManager.obj1.SetActive(false);
                    }
					if (GameManager._GameManager.objCountDown.activeInHierarchy)
					{
						GameManager._GameManager.objCountDown.SetActive(false);
					}
					Instantiate(GameManager._GameManager.dieeff, transform.position, Quaternion.identity);
					GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(85, 255, 255, 85);
					GameManager._GameManager.bgInjury.SetActive(false);
				}
			}
		}
	}
}
