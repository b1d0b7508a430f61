/*
 * On entering any trigger, adds a point and refreshes the score canvas if it is tagged zonepoint,
 * plays a sound, and destroys every object tagged piece.
 */
using UnityEngine;

public class ScoreDetection : MonoBehaviour
{
    public AudioSource playSound;
    [SerializeField]
    private int score = 0;
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("zonepoint"))
        {   

            score += 1;
            GameObject.Find("Score Canvas").GetComponent<canvasScript>().MajScore(score);
        }
        playSound.Play();

        GameObject[] pieces;
        pieces = GameObject.FindGameObjectsWithTag("piece");

        foreach(GameObject s in pieces)
        {
            Destroy(s);
        }
    }
}
