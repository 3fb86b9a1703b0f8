/*
 * Destroys any object tagged Obstacle once it leaves this trigger collider.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
	private void OnTriggerExit2D(Collider2D other) {
		if(other.tag == "Obstacle") {
			Destroy(other.gameObject);
		}
	}
}
