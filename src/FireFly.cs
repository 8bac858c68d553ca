using UnityEngine;

public class FireFly : MonoBehaviour
{
	// The effect of the equipped gun among those that fire from pool 1.
	public static int fireFlyIndex;
}
