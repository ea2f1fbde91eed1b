using UnityEngine;

/// <summary>
/// The player's raycaster: wall contacts from BoxRaycastingMulti, plus the box it touches and the
/// one it holds. The box it holds is no wall.
/// </summary>
public class DirectionRaycastingPlayer : BoxRaycastingMulti {
	public bool grabbing;
	public GameObject collidedWith;
	public GameObject collidedPushable;

	protected override bool isNoContact(GameObject hit) {
		return base.isNoContact(hit) || grabbing && hit == collidedPushable;
	}
}
