using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolingTest : MonoBehaviour
{
	public static ObjectPoolingTest instance;
	public GameObject[] bullets;
	public int amount = 10;
	public float bulletSpeed = 20;
	// The bullets of every pool, amount of each bullet prefab in turn.
	public List<GameObject> listObjPools = new List<GameObject>();
	// The pool that the equipped gun fires from.
	public int index;
	void Awake()
	{
		instance = this;
		foreach (GameObject bullet in bullets)
		{
			for (int i = 0; i < amount; i++)
			{
				GameObject obj = Instantiate(bullet);
				obj.SetActive(false);
				listObjPools.Add(obj);
			}
		}
	}
	void Update()
	{
		// A bullet goes back to its pool once it leaves the camera's view.
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
		foreach (GameObject item in listObjPools)
		{
			if (item.activeInHierarchy && !GeometryUtility.TestPlanesAABB(planes, item.GetComponent<Collider2D>().bounds))
			{
				item.SetActive(false);
			}
		}
	}
	public void Fire()
	{
		for (int i = index * amount; i < (index + 1) * amount; i++)
		{
			if (!listObjPools[i].activeInHierarchy)
			{
				listObjPools[i].transform.position = GameManager._GameManager.obj.transform.position;
				listObjPools[i].SetActive(true);
				listObjPools[i].GetComponent<Rigidbody2D>().velocity = new Vector2(bulletSpeed, 0);
				return;
			}
		}
	}
}
