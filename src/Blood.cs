using UnityEngine;

public class Blood : MonoBehaviour {
	float timer;
	public bool check;
	public static Blood zbBlood;
	public Animator anim;
	public Rigidbody2D rb;
    // Use this for initialization
    void Start ()
    {
		zbBlood = this;
    }

    private void OnEnable()
    {
		// Random.Range with int arguments returns an int from -4 to 3, so the sideways push is a
		// whole number.
		rb.velocity = new Vector2(Random.Range(-4, 4), rb.velocity.y);
    }

    // Update is called once per frame
    void Update ()
    {
        // Another script sets check to hide this blood in the next frame.
        if (check)
        {
			check = false;
			gameObject.SetActive(false);
        }
    }
}
