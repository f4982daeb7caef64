/*
 * Moves the player by setting Rigidbody2D velocity from raw input each physics step, and reloads
 * the current scene on touching a Meteor-tagged trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public float moveSpeed;

    float dirX, dirY;
    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        dirX = Input.GetAxisRaw("Horizontal");
        dirY = Input.GetAxisRaw("Vertical");

        Vector2 dir = new Vector2(dirX, dirY);
        // Normalizing keeps diagonal speed equal to moveSpeed; zero input stays zero.
        dir.Normalize();

        rb.linearVelocity = dir * moveSpeed;
    }

    void Reset()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Meteor")
        {
            Reset();
        }
    }
}
