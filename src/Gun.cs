using UnityEngine;

public class Gun : MonoBehaviour
{
    public GameObject bullet;
    public AudioSource laserSound;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once per press of the Jump button; holding the button does not repeat.
        if(Input.GetButtonDown("Jump"))
        {
            Instantiate(bullet, transform.position, Quaternion.identity);
            laserSound.Play();
        }
    }
}
