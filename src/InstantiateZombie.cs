/*
 * Spawns a child zombie at this marker and hides the marker's sprite once that zombie is gone.
 * When the marker leaves the camera view, it restores the sprite and deactivates itself.
 */
using UnityEngine;

public class InstantiateZombie : MonoBehaviour {
	public GameObject zbToInstantiate;
	public bool check;
	private Plane[] planes;
	public Collider2D col;
    // Use this for initialization
    void Start ()
    {
		// The zombie starts hidden until InstantiateZb is called.
		zbToInstantiate.SetActive(false);
		zbToInstantiate.transform.localPosition = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// check stays true from spawning until the zombie becomes inactive.
		if (check)
		{
			if (zbToInstantiate.activeInHierarchy == false)
			{
				check = false;
				GetComponent<SpriteRenderer>().enabled = false;
				zbToInstantiate.transform.localPosition = Vector3.zero;
			}
		}
		// The visibility test runs every frame whether or not a zombie was spawned.
		if (!I_Can_See())
		{
			GetComponent<SpriteRenderer>().enabled = true;
			gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Must be called to show the zombie; it also arms the check in Update.
	/// </summary>
	public void InstantiateZb()
	{
		zbToInstantiate.SetActive(true);
		zbToInstantiate.transform.position = gameObject.transform.position;
		check = true;
	}
	bool I_Can_See()
	{
		planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);

		if (GeometryUtility.TestPlanesAABB(planes, col.bounds))
		{

			return true;
		}
		return false;
	}
}
