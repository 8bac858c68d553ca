using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a kinematic boss body alongside the player. Near the player it surges ahead for two
/// seconds, and once distanceAchived reaches 500 it speeds away and is destroyed.
/// </summary>
public class BossMove : MonoBehaviour
{
	[HideInInspector]
	public float BossSpeed;
	Rigidbody2D _rigidbody;
	public Transform playerPos;
	// Use this for initialization
	void Start()
	{
		_rigidbody = GetComponent<Rigidbody2D>();
		// Kinematic means only the velocity set here moves the body.
		_rigidbody.isKinematic = true;
		_rigidbody.velocity = new Vector2(BossSpeed, _rigidbody.velocity.y);

	}

	// Update is called once per frame
	void Update()
	{
		
        // Without a player reference Update returns early, so the exit check below never runs.
        if(playerPos != null)
        {
			if (Vector3.Distance(transform.position, playerPos.position) <= 4)
			{
				// A new coroutine starts on every frame within 4 units, so several can overlap.
				StartCoroutine(Speed());
			}
		}
        else
        {
			return;
        }
		if(GameManager._GameManager.distanceAchived >= 500)
        {
			StartCoroutine(BossExit());
        }
	}
	/// <summary>
	/// Runs 2 units faster than the player for two seconds, then 1 unit slower; at player speed 10,
	/// that is 12, then 9.
	/// </summary>
	IEnumerator Speed()
	{
		BossSpeed = PlayerMover.playerMove.playerSpeed + 2;
		_rigidbody.velocity = new Vector2(BossSpeed, _rigidbody.velocity.y);
		yield return new WaitForSeconds(2f);
		BossSpeed = PlayerMover.playerMove.playerSpeed - 1;
		_rigidbody.velocity = new Vector2(BossSpeed, _rigidbody.velocity.y);
		yield return null;
	}
	/// <summary>
	/// Runs 5 units faster than the player, then destroys the boss two seconds later.
	/// </summary>
	IEnumerator BossExit()
    {
		BossSpeed = PlayerMover.playerMove.playerSpeed + 5;
		_rigidbody.velocity = new Vector2(BossSpeed, _rigidbody.velocity.y);
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
}
