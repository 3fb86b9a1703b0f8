using UnityEngine;

public class GameManager : MonoBehaviour {

    public static GameManager gm;

    // Holds ScorePlaceholder/Score, set in the scene.
    public Transform GameplayUI;

    public LevelManager lm;

    // Main camera edges in world units: x bottom, y right, z top, w left.
    public Vector4 cameraEdges;

    void Awake () {
        gm = this;
        lm = GetComponent<LevelManager>();

        Camera cam = Camera.main;
        Vector3 p = cam.transform.position;
        float halfWidth = cam.orthographicSize * cam.aspect;
        cameraEdges = new Vector4(p.y - cam.orthographicSize, p.x + halfWidth, p.y + cam.orthographicSize, p.x - halfWidth);
    }
}
