using UnityEngine;

/// <summary>
/// The snake's head, moved sideways by RoadManager; bounced is set while a wall bounce lasts.
/// </summary>
public class SnakeDrawer : MonoBehaviour {
	public bool bounced;
}
