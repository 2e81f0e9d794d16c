/*
 * Moves the object forward at 1.5 units per second, reversing direction every 10 s, and destroys
 * it on any collision.
 */
using UnityEngine;

public class XueBao : MonoBehaviour
{


    private float moveSpeed = 1.5f;

    private float moveTime;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);

        // moveTime starts at 0, so the first reversal comes 10 s after game start, not after
        // spawning.
        if (Time.time - moveTime > 10)
        {
            moveSpeed = -moveSpeed;
            moveTime = Time.time;
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        DestroyObject(gameObject);
    }
}
