/*
 * When any collider not tagged "Player" enters this trigger, PickText is shown. After three
 * seconds it is hidden and this object is deactivated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Pick : MonoBehaviour {

    public GameObject PickText;
	// Use this for initialization
	void Start () {
	
	}
	
    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
        if (!other.gameObject.CompareTag("Player"))
        {
            PickText.SetActive(true);
            // Each qualifying entry starts its own delay. Deactivating the object when the first
            // delay ends stops any later ones.
            StartCoroutine(Delay_For_LevelEnd());
        }
    }
    void OnTriggerExit(Collider other_)
    {

    }

    IEnumerator Delay_For_LevelEnd()
    {
        yield return new WaitForSeconds(3f);
        PickText.SetActive(false);
        gameObject.SetActive(false);
    }

}
