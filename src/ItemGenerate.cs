/*
 * Reuses inactive copies of the effect templates, keeping one list per kind, and makes a new copy
 * only when none is free. CoinBonus instead instantiates a fresh copy on every call.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemGenerate : MonoBehaviour
{
	public static ItemGenerate item;
	public GameObject blood, birdBlood, iceBroken, coinBonus;
	List<GameObject> listBlood = new List<GameObject>();
	List<GameObject> listBirdBlood = new List<GameObject>();
	List<GameObject> listIce = new List<GameObject>();
	void Awake()
	{
		item = this;
	}
	public GameObject GenBlood(Vector3 pos)
	{
		return Gen(blood, listBlood, pos);
	}
	public GameObject GenBirdBlood(Vector3 pos)
	{
		return Gen(birdBlood, listBirdBlood, pos);
	}
	public GameObject GenIceBroken(Vector3 pos)
	{
		return Gen(iceBroken, listIce, pos);
	}
	public void CoinBonus(Vector2 pos)
	{
		Instantiate(coinBonus, pos, Quaternion.identity);
	}
	// An inactive copy from the pool, placed at pos; the caller activates it.
	GameObject Gen(GameObject prefab, List<GameObject> pool, Vector3 pos)
	{
		// If the caller never activates the copy it got, the next call returns that same copy.
		GameObject obj = pool.Find(o => !o.activeInHierarchy);
		if (obj == null)
		{
			obj = Instantiate(prefab);
			obj.SetActive(false);
			pool.Add(obj);
		}
		obj.transform.position = pos;
		return obj;
	}
}
