using UnityEngine;

/// <summary>
/// A box's raycaster: wall contacts from BoxRaycastingMulti, plus the sides where the player is
/// the nearest hit of a ray, which the base class counts as no wall.
/// </summary>
public class DirectionRaycasting : BoxRaycastingMulti {
	public bool collisionPlayerUp;
	public bool collisionPlayerDown;
	public bool collisionPlayerLeft;
	public bool collisionPlayerRight;

	void LateUpdate () {
		collisionPlayerUp = playerHit("raycastTop", Vector3.up);
		collisionPlayerDown = playerHit("raycastBottom", Vector3.down);
		collisionPlayerLeft = playerHit("raycastLeft", Vector3.left);
		collisionPlayerRight = playerHit("raycastRight", Vector3.right);
	}

	bool playerHit(string side, Vector3 direction) {
		RaycastHit hit;
		foreach (GameObject point in rayPoints) {
			Vector3 start = new Vector3(point.transform.position.x, point.transform.position.y, transform.position.z);
			if (point.tag == side && Physics.Raycast(new Ray(start, direction), out hit, rayDistance + 0.001f) && hit.collider.gameObject.CompareTag("Player")) {
				return true;
			}
		}
		return false;
	}
}
