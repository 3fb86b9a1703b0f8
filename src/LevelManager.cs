using UnityEngine;

public class LevelManager : MonoBehaviour {

    // Level sections, set in the scene.
    public GameObject[] levels;

    public float levelHeight = 10f;

    // Where the next section goes; set in the scene for the first one.
    public Vector3 nextLevelPosition;

    // Places a copy of one of the level sections below the one placed before.
    public void SpawnLevel () {
        GameObject level = Instantiate(levels[Random.Range(0, levels.Length)]);
        level.transform.position = nextLevelPosition;
        nextLevelPosition.y -= levelHeight;
    }
}
