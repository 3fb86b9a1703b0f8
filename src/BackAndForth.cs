/*
 * Sways the object sideways around its start position: x becomes start x plus delta times sin(time
 * × speed), so with delta 1.5 it swings between −1.5 and +1.5 of the start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackAndForth : MonoBehaviour
{

    private Vector3 startPos;
    public float delta = 1.5f;
    public float speed = 0.5f;
    // Use this for initialization
    private void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    private void Update()
    {
        Vector3 v = startPos;
        v.x += delta * Mathf.Sin(Time.time * speed);
        transform.position = v;
    }

    private IEnumerator RemoveAfterSeconds(int seconds, GameObject obj)
    {
        yield return new WaitForSeconds(2f);
        Destroy(obj);
        Destroy(obj.transform.parent.gameObject);
    }
}
