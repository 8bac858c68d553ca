using UnityEngine;

public class HandEff : MonoBehaviour {
	public GameObject[] hand = new GameObject[2];
	public bool check;
    // Use this for initialization
    void Start ()
    {
		hand[0].SetActive(true);
		hand[1].SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
    {
		// When check is set, swaps to the second hand object once.
		if (check)
		{
			check = false;
			hand[0].SetActive(false);
			hand[1].SetActive(true);
		}
    }
}
