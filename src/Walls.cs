/*
 * Once, at Start, positions and sizes the box colliders of three children named Wall1 to Wall3
 * from GameManager's cameraEdges and the main orthographic camera.
 */
using UnityEngine;

public class Walls : MonoBehaviour {
	private BoxCollider2D Wall1;
	private BoxCollider2D Wall2;
	private BoxCollider2D Wall3;

	// Use this for initialization
	void Start () {
		Wall1 = transform.Find("Wall1").GetComponent<BoxCollider2D>();
		Wall2 = transform.Find("Wall2").GetComponent<BoxCollider2D>();
		Wall3 = transform.Find("Wall3").GetComponent<BoxCollider2D>();
		
		// Wall1 and Wall3 are shifted half of their one-unit width from cameraEdges.y and
		// cameraEdges.w, in opposite directions. Wall2 sits at three times cameraEdges.z.
		Wall1.offset = new Vector2(GameManager.gm.cameraEdges.y + 0.5f, GameManager.gm.cameraEdges.z);
		Wall2.offset = new Vector2(0, GameManager.gm.cameraEdges.z * 3);
		Wall3.offset = new Vector2(GameManager.gm.cameraEdges.w - 0.5f, GameManager.gm.cameraEdges.z);

		// Side walls are four times orthographicSize tall, twice the visible height. For example,
		// size 5 gives 20 units.
		Wall1.size = new Vector2(1, Camera.main.orthographicSize * 4);
		// Visible width plus 2. For example, size 5 and aspect 0.5 give 5 + 2 = 7 units.
		Wall2.size = new Vector2((Camera.main.orthographicSize * Camera.main.aspect * 2) + 2, 1f);
		Wall3.size = new Vector2(1, Camera.main.orthographicSize * 4);


	}

}
