/*
 * Drives the bird: space or left click flaps it upward with a sound, and any 2D collision calls
 * GameManager.GameOver and plays a second sound.
 */
using UnityEngine;

public class FlyLittleBird : MonoBehaviour
{
    public GameManager gameManager;
    Rigidbody2D rb;
    public float velocity = 1f;
    public AudioSource playSound;
    public AudioSource playSound2;


    void Start()
    {
        rb = GetComponent<Rigidbody2D>(); //not rigidbody not 3d
    }

 
    void Update()
    {
        if (Input.GetKeyDown("space") || Input.GetMouseButtonDown(0))
        {
            // Assigning replaces the current fall speed, so every flap gives the same lift.
            rb.velocity =  Vector2.up * velocity;
            playSound.Play();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        gameManager.GameOver();
        playSound2.Play();
    }
}
