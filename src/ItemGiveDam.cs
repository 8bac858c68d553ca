/*
 * Hurts the player once per activation of this item in the "GamePlay" scene. Each hit plays the
 * hurt animation and sound for the chosen character, shows the injury overlay, removes one life
 * and dims the matching heart.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemGiveDam : MonoBehaviour
{
	public Collider2D coll;
    private void OnEnable()
    {
		// Re-enabling the collider when a pooled item is reused allows it to hit again.
		coll.enabled = true;
	}
    void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Player" && Application.loadedLevelName == "GamePlay")
		{
			// Turning the collider off first stops further triggers from this item during the same
			// activation.
			coll.enabled = false;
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
			
			GameManager._GameManager.bgInjury.SetActive(true);
			GameManager.fly = 2;
			// With life already 0 only the effects above run.
			if (GameManager._GameManager.life >= 1)
			{
				GameManager._GameManager.life--;
				// Life 2 dims liveHeart3, 1 dims liveHeart2 and 0 dims liveHeart1; at most one
				// branch matches per hit.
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
					// Only the fatal hit stops the player, here before the pool is cleared rather
					// than on every hit.
					PlayerPrefs.SetInt("dietime", PlayerPrefs.GetInt("dietime") + 1);
					PlayerMover.playerMove.check = false;
					foreach (GameObject item in ObjectPoolingTest.instance.listObjPools)
					{
						if (item.activeInHierarchy)
						{
							item.SetActive(false);
						}
					}
					PlayerDie.die.DieNm();
					if(GameManager._GameManager.obj1.activeInHierarchy)
                    {
						GameManager._GameManager.obj1.SetActive(false);
                    }
					if (GameManager._GameManager.objCountDown.activeInHierarchy)
					{
						GameManager._GameManager.objCountDown.SetActive(false);
					}
					// The death effect appears where this item is.
					Instantiate(GameManager._GameManager.dieeff, transform.position, Quaternion.identity);
					GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(85, 255, 255, 85);
					GameManager._GameManager.bgInjury.SetActive(false);
				}
			}
		}
	}
}
