using UnityEngine;

public class fireShowEff : MonoBehaviour
{
	// The effect of the equipped gun among those that fire from pool 0.
	public static int currentIndex;
}
