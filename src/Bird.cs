using UnityEngine;

public class Bird : MonoBehaviour
{
	public float birdSpeed;

	// Update is called once per frame
	void Update()
	{
		// Moves by birdSpeed each second, so a negative speed moves left; the off-screen check
		// below only catches leftward travel.
		transform.position += new Vector3(birdSpeed * Time.deltaTime, 0, 0);
		// Deactivates rather than destroys so a pool can reuse it, once it is 10 world units past
		// the left edge of the screen.
		if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector2(0, 0)).x - 10)
			gameObject.SetActive(false);
	}
}
