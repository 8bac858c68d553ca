using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform player;
	float offset;
	void Start()
	{
		offset = transform.position.x - player.position.x;
	}
	// Keeps the starting offset from the player along x.
	void LateUpdate()
	{
		transform.position = new Vector3(player.position.x + offset, transform.position.y, transform.position.z);
	}
}
