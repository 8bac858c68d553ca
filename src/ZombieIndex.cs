using UnityEngine;

public class ZombieIndex : MonoBehaviour {
	public int zombieIndex;
	public static ZombieIndex zbIndex;
    // Use this for initialization
    void Start ()
    {
		// The static field points to the last instance whose Start ran.
		zbIndex = this;
	}
}
