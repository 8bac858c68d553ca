/*
 * Hurts the player on a solid collision, not a trigger. It stops the player's animator, plays a
 * hurt sound, stores "hurt" under the "playerSprite" key and takes one life.
 */
using UnityEngine;
using UnityEngine.UI;

public class LegZombie : MonoBehaviour {
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerMover.playerMove.animator.enabled = false;
            if (PlayerMover.playerMove.whichPlayer == 0)
            {
                AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[2]);
            }
            else if (PlayerMover.playerMove.whichPlayer == 1)
            {
                AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.exploresion[3]);
            }

            GameManager._GameManager.bgInjury.SetActive(true);
            PlayerPrefs.SetString("playerSprite", "hurt");
            // There is no lower bound: from 0 life becomes -1, and none of the branches below run.
            GameManager._GameManager.life--;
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
                GameManager._GameManager.liveHeart1.GetComponent<Image>().color = new Color32(85, 255, 255, 85);
                GameManager._GameManager.bgInjury.SetActive(false);
                // Pausing time freezes the game before DieNm is called.
                Time.timeScale = 0;

                PlayerDie.die.DieNm();
            }
        }
    }
}
