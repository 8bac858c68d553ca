/*
 * Exposes the menu's more-coin panel through the static field set in Awake.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public static MenuManager menuMan;
	public GameObject MoreCoinCanVas;
	void Awake()
	{
		menuMan = this;
	}
}
