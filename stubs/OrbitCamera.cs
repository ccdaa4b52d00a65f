// Stand-in for the showroom's orbit camera: it keeps the camera distance behind its target.
using UnityEngine;

public class OrbitCamera : MonoBehaviour
{
	public Transform target;
	public float distance;

	void LateUpdate()
	{
		transform.position = new Vector3(target.position.x, target.position.y, target.position.z - distance);
	}
}
