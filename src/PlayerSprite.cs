/*
 * Swaps the player's sprite to match the saved "SelectedPlayer" choice whenever ChangeSprite is
 * called.
 */
using UnityEngine;
public class PlayerSprite : MonoBehaviour
{
    public Sprite playerBoy;
    public Sprite playerGirl;
    public SpriteRenderer playerSpr;
    public static PlayerSprite playerSprite;
    void Start ()
    {
        playerSprite = this;
        playerSpr = GetComponent<SpriteRenderer>();
    }
    /// <summary>
    /// Only the values 0 and 1 change the sprite; any other value keeps the current one.
    /// </summary>
    public void ChangeSprite()
    {
        if(PlayerPrefs.GetInt("SelectedPlayer") == 0)
        {
            playerSpr.sprite = playerBoy;
        }
        else if(PlayerPrefs.GetInt("SelectedPlayer") == 1)
        {
            playerSpr.sprite = playerGirl;
        }
    }
}
