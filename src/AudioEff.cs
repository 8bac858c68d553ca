/*
 * Holds the effect sound source and clips, reached through the static field set in Awake.
 */
using UnityEngine;

public class AudioEff : MonoBehaviour
{
	public static AudioEff audioEff;
	public AudioSource audioEffSource;
	public AudioClip[] exploresion;
	public AudioClip[] soundEff;
	void Awake()
	{
		audioEff = this;
	}
}
