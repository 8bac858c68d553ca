/*
 * Exposes the more-coin panel's coin label through the static field set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreCoin : MonoBehaviour
{
	public static MoreCoin moreCoin;
	public Text coin;
	void Awake()
	{
		moreCoin = this;
	}
}
