using UnityEngine;

public class testIK : MonoBehaviour
{

	public GameObject oj;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Copies position only, not rotation, and trails by a frame if oj moves after this runs.
		gameObject.transform.position = oj.transform.position;
	}
}
