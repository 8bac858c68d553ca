using UnityEngine;

public class FireBound : MonoBehaviour
{
	// The effect of the equipped gun among those that fire from pool 2.
	public static int fireBoundIndex;
}
