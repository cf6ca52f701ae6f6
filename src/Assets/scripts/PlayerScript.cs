/*
 * Drives a rigidbody from input-system move events, counts tagged pickups touched by its trigger,
 * and ends the game on reaching the win count or touching a bomb.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class PlayerScript : MonoBehaviour
{
    public float speed = 5;
    public TMP_Text countText;
    public int numbOfPickupsForWinning = 10;

    private Rigidbody rb;
    private float X, Y;
    private int count;
    private bool gameOver;

    public SpawnCollectibles spawnCollectibles;

    // Start is called before the first frame update
    void Start()
    {
        count = 0;
        SetCountText();
        rb = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Caches the latest move vector; FixedUpdate keeps applying it as force until the next event
    /// changes it.
    /// </summary>
    void OnMove(InputValue movement)
    {
        Vector2 v = movement.Get<Vector2>();
        X = v.x;
        Y= v.y;
    }

    void FixedUpdate()
    {
        Vector3 movement = new Vector3(X, 0, Y);

        rb.AddForce(movement * speed);
    }

    void OnTriggerEnter(Collider other)
    {
        if (gameOver)
        {
            return;
        }

        GameObject otherObject = other.gameObject;

        if (otherObject.CompareTag("Pickup"))
        {
            IncreaseScore();

            if (count >= numbOfPickupsForWinning)
            {
                EndGame("You won !");
            }
        }
        else if (other.gameObject.CompareTag("Bomb"))
        {
            EndGame("That was a bomb...");
        }

        // Every entered object is deactivated, tagged or not, so a pickup scores only once.
        otherObject.SetActive(false);
    }

    private void EndGame(string endMessage)
    {
        countText.text = endMessage;
        // Zero speed makes every later force zero, freezing control, while gameOver stops further
        // trigger handling.
        speed = 0;
        gameOver = true;
    }

    private void IncreaseScore()
    {
        count++;
        SetCountText();
    }

    private void SetCountText()
    {
        countText.text = "Score : " + count.ToString();
    }
}
