/*
 * Drives a body along the x axis at a speed picked once in Start between minSpeed and maxSpeed,
 * optionally spins its child sprite, and destroys it timeToDestroy seconds after Start.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public float maxSpeed;
    public float minSpeed;
    public int dir;
    public float timeToDestroy;
    public bool canRotate;

    float speed;
    Rigidbody2D rb;
    SpriteRenderer sprite;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sprite = GetComponentInChildren<SpriteRenderer>();

        speed = Random.Range(minSpeed, maxSpeed);
        Free();
    }

    // Update is called once per frame
    void Update()
    {
        Move();
        Rotation();
    }

    void Move()
    {
        rb.linearVelocity = new Vector2(dir, 0) * speed;
    }

    void Rotation()
    {
        if(canRotate == true)
        {
            // The spin rate is ten times speed in degrees per second, so a speed of 3 turns 30
            // degrees per second.
            sprite.transform.Rotate(0, 0, speed * 10 * Time.deltaTime);
        }        
    }

    void Free()
    {
        Destroy(gameObject, timeToDestroy);
    }
}
