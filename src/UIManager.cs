/*
 * Writes whole numbers as text into three labels, so 12 becomes "12". Scenes places the coin label
 * on the HUD and the kill and distance labels on the dead panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	public static UIManager _UIManager;
	public Text youKill;
	public Text coinAchived;
	public Text youRan;
	void Awake()
	{
		_UIManager = this;
	}
	public void SetYouKill(int kill)
	{
		youKill.text = kill.ToString();
	}
	public void SetConAchived(int coin)
	{
		coinAchived.text = coin.ToString();
	}
	public void SetYouRan(int distance)
	{
		youRan.text = distance.ToString();
	}
}
