/*
 * Runs an iTween camera fade, then loads the GamePlay scene when Skip is called or after 50
 * seconds, showing Loading first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class timeScale : MonoBehaviour
{
	public GameObject SkipBtn;

	public GameObject Loading;
	void Start ()
	{
		// WaitForSeconds uses scaled time, so timeScale 1 keeps the 50-second auto-skip running.
		Time.timeScale = 1;
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (1f, 1f);
		iTween.CameraFadeFrom (1f, 1f);
		StartCoroutine (delay());
	}

	IEnumerator delay()
	{
		yield return new WaitForSeconds (50f);
		Skip ();
	}

	public void Skip()
	{
		Time.timeScale = 1;
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (1f, 1f);
		iTween.CameraFadeFrom (1f, 1f);
		this.Loading.SetActive (true);
		SceneManager.LoadScene ("GamePlay");
	}

}
