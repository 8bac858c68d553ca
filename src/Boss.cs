/*
 * Moves the boss diagonally every frame and bounces it inside a screen region. Vertical speed
 * flips at fixed screen heights, and horizontal speed flips at the right screen edge or near
 * GameManager._GameManager.obj.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{
    public float bossSpeed;
	public float virtcalSpeed;
	[HideInInspector]public Animator anim;
	public static Boss bossCharacter;
	// Use this for initialization
	void Start()
	{
		// Static handle to the most recently started boss.
		bossCharacter = this;
		anim = GetComponent<Animator>();
		anim.Play("bossappear");
	}

	// Update is called once per frame
	void Update()
	{
		transform.position += new Vector3(bossSpeed * Time.deltaTime, virtcalSpeed * Time.deltaTime, 0);
		// The bounds are screen rows converted to world Y; on a 1080-pixel screen they are rows
		// 810 and 360. The bitwise | evaluates both sides.
		if(transform.position.y >= Camera.main.ScreenToWorldPoint(new Vector2(0, (3 * Screen.height / 4))).y |
		   transform.position.y <= Camera.main.ScreenToWorldPoint(new Vector2(0, (Screen.height / 3))).y)
        {
			virtcalSpeed = -virtcalSpeed;
			// One extra step after flipping pushes the boss back inside the band.
			transform.position += new Vector3(bossSpeed * Time.deltaTime, virtcalSpeed * Time.deltaTime, 0);
		}
		if (transform.position.x >= Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x | Vector3.Distance(transform.position, GameManager._GameManager.obj.transform.position) <= 7)
        {
			bossSpeed = -bossSpeed;
			transform.position += new Vector3(bossSpeed * Time.deltaTime, virtcalSpeed * Time.deltaTime, 0);
		}
	}
}
