/*
 * Tracks a target's remaining hits: each trigger tagged Laser costs one life, removes that laser,
 * plays an impact sound and tints the sprite red for 0.1 seconds. Each frame, life at or below
 * zero destroys the object and plays the explosion sound.
 */
using UnityEngine;

public class Meteoro : MonoBehaviour
{
    public int life;
    AudioSource impactSound;
    AudioSource explosionSound;
    SpriteRenderer sprite;
    Color baseColor;

    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
        baseColor = sprite.color;

        // Both sounds come from scene objects found by name, so those objects must exist when
        // Start runs.
        impactSound = GameObject.Find("ImpactSound").GetComponent<AudioSource>();
        explosionSound = GameObject.Find("ExplosionSound").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        Death();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Laser")
        {
            life--;
            Destroy(collision.gameObject);
            impactSound.Play();
            sprite.color = Color.red;
            Invoke("ChangeColor", 0.1f);
        }
    }

    void Death()
    {
        if(life <= 0)
        {
            Destroy(gameObject);
            explosionSound.Play();
        }
    }

    void ChangeColor()
    {
        sprite.color = baseColor;
    }
}
