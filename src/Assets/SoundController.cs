/*
 * Keeps the last woken instance in Static so other scripts can play the shared click sound.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	void Awake ()
	{
		Static = this;
	}

	public void PlayClickSound()
	{
		clickSound.Play();
	}

	public static SoundController Static;
	public AudioSource clickSound;
}
