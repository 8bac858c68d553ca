/*
 * Exposes the object held in obj through the static field set in Awake.
 */
using UnityEngine;

public class PlayerGetGun : MonoBehaviour
{
	public static PlayerGetGun getGun;
	public GameObject obj;
	void Awake()
	{
		getGun = this;
	}
}
