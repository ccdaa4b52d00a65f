// Stand-in for the minimap asset: it remembers which player ("fps" or "chrt") it follows.
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
	public string player;

	public void UpdatePlayer_Transform(string player) => this.player = player;
}
