using UnityEngine;

public class bird : MonoBehaviour {

    private Vector3 newPosition;

    // Screen dimensions
    private Vector3 stageDimensions;

    private float speed = 2;

    // Use this for initialization
    void Start () {
        stageDimensions = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        // The target is the top-left screen corner as measured at Start.
        newPosition = new Vector3(-stageDimensions.x, stageDimensions.y, 0);

    }
	
	// Update is called once per frame
	void Update () {
        // Moves 2 world units per second, whatever the frame rate. MoveTowards stops at the target
        // without overshooting.
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, newPosition, step);
    }
}
