/*
 * Pools the birds this hand releases and plays the hand animation every three seconds, starting
 * two seconds after Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossHand : MonoBehaviour
{
	public GameObject bird;
	public GameObject obj;
	public List<GameObject>listBird;
	public Animator anim;
	// Use this for initialization
	void Start()
	{
		// The loop runs once, so the pool holds a single bird.
		for (int i = 0; i < 1; i++)
		{
			obj = Instantiate(bird, transform.position, transform.rotation);
			obj.transform.position = transform.position;
			obj.SetActive(false);
			listBird.Add(obj);
		}
		InvokeRepeating("Hand", 2, 3);
	}

	/// <summary>
	/// Returns the first pooled bird whether or not it was reactivated; returns null only when the
	/// list is empty.
	/// </summary>
	public GameObject GenBirdAtBoss()
	{
		foreach (GameObject item in listBird)
		{
			if (!item.activeInHierarchy)
			{
				item.transform.position = gameObject.transform.position;
				item.SetActive(true);
			}
			return item;
		}
		return null;
	}
	void Hand()
	{
		anim.Play("bosshand");
	}
}
