/*
 * Scrolls a material's texture offset by uvAnimationRate units per second, using this renderer's
 * material when none is assigned.
 */
using UnityEngine;

public class scrollUv : MonoBehaviour
{
	public Material mat;
	public Vector2 uvAnimationRate = new Vector2 (1.0f, 0.0f);
	public string textureName = "_MainTex";
	Vector2 uvOffset;

	void Start ()
	{
		uvOffset = Vector2.zero;

		if (mat == null){
			mat = GetComponent<Renderer> ().material;
		}
	}

	void LateUpdate()
	{
		uvOffset += uvAnimationRate * Time.deltaTime;

		mat.SetTextureOffset (textureName, uvOffset);
	}

}
