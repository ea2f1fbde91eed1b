using UnityEngine;

/// <summary>
/// The player's raycaster: wall contacts from BoxRaycastingMulti, plus the box it touches and the
/// one it holds.
/// </summary>
public class DirectionRaycastingPlayer : BoxRaycastingMulti {
	public bool grabbing;
	public GameObject collidedWith;
	public GameObject collidedPushable;
}
