/*
 * Bounces vertically between y of 4 and -4 while spawning a random prefab from its list at its own
 * position. Spawn reschedules itself through Invoke after a random delay from timeMin to timemax,
 * so the single call in Start keeps it going.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    [SerializeField]
    List<GameObject> objects = new List<GameObject>();
    public float timemax;
    public float timeMin;
    public float moveSpeed;

    float time;
    Rigidbody2D rb;
    GameObject nextObject;
    int dir = 1;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Spawn();
    }

    void Update()
    {
        Move();
    }

    void Move()
    {
        if (transform.position.y > 4)
        {
            dir = -1;
        }
        else if (transform.position.y < -4)
        {
            dir = 1;
        }
        rb.linearVelocityY = dir * moveSpeed;
    }

    void Spawn()
    {
        // Integer Range excludes the upper bound, so index spans every list entry.
        int index = Random.Range(0, objects.Count);
        nextObject = objects[index];
        time = Random.Range(timeMin, timemax);

        Instantiate(nextObject, transform.position, Quaternion.identity);
        Invoke("Spawn", time);
    }
}
