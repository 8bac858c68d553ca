/*
 * Flies a boss bird left at 7 units per second and deactivates it when it leaves the view.
 */
using UnityEngine;

public class BossBird : MonoBehaviour
{
	private Plane[] planes;
	private float birdSpeed = -7f;
	public Collider2D col;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		transform.position += new Vector3(birdSpeed * Time.deltaTime, 0, 0);
		if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 10)
			gameObject.SetActive(false);
		// The frustum test also catches exits on sides other than the left.
		if (!I_Can_See())
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Recomputes camera planes each call and tests the collider's bounds against them.
	/// </summary>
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
