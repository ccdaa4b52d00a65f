/*
 * Plays its click clip once on the main camera's AudioSource whenever ClickSound is called.
 */
using UnityEngine;

public class CurrentCash : MonoBehaviour {

	public AudioClip clickSound;

	public void ClickSound () {
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
	}
}
