/*
 * Handles a zombie head's trigger contacts: a "Leg" hit kills the parent zombie and a "Ground" hit
 * turns the head collider into a trigger.
 */
using UnityEngine;

public class HeadZombie : MonoBehaviour {
	public Collider2D coll;
	private void OnEnable()
	{
		// Snaps back to the parent's origin each time it is re-enabled from a pool.
		transform.localPosition = Vector3.zero;
	}
	private void Awake()
	{
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if ((col.gameObject.tag == "Leg"))
		{
			AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[4]);
			ItemGenerate.item.GenBlood(transform.parent.gameObject.transform.position).SetActive(true);
			// A head kill adds 1 to the kill count and 1 coin, saves the coins, then hides the
			// parent, which disables this head too.
			GameManager._GameManager.killNumber += 1;
			GameManager._UIManager.SetYouKill(GameManager._GameManager.killNumber);
			GameManager._GameManager.coinAchived += 1;
			GameManager._UIManager.SetConAchived(GameManager._GameManager.coinAchived);
			PlayerPrefs.SetInt("coinAchived", GameManager._GameManager.coinAchived);
			PlayerPrefs.Save();
			transform.parent.gameObject.SetActive(false);
		}
        else if(col.gameObject.tag == "Ground")
        {
			// From then on the head no longer collides solidly with the ground.
			coll.isTrigger = true;
        }
	}
}
