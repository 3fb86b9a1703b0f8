/*
 * After each frame's movement, keeps the camera 3 units below Player's height and leaves its x and
 * z unchanged.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {

    public Transform Player;
    public float cameraDistance = 10f;
    public float cameraSpeed = 0.04f;

    // Update is called once per frame
    void LateUpdate () {
        transform.position = new Vector3(transform.position.x, Player.position.y - 3, transform.position.z);
    }
}
