/*
 * Moves a box side to side under script control until the player presses Fire1 to drop it.
 * FixedUpdate moves the box, and Update turns it around at the x = ±4 bounds. On the drop, the box
 * becomes a gravity-driven physics body tagged "Player" and removes its own Box script. While the
 * script is active, the box deletes itself if any of four GameOver objects sets destroyThis.
 */
using UnityEngine;

public class Box : MonoBehaviour
{
    /// <summary>
    /// Cached in Start; must be set before FixedUpdate runs.
    /// </summary>
    private Rigidbody rb;
    public float moveSpeed;
    /// <summary>
    /// Set when the box passes a bound. Until then, a box that starts between -4 and 4 with both
    /// flags false does not move.
    /// </summary>
    public bool moveingRight;
    public bool moveingLeft;
    public GameObject[] gameOverGameObject;

    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
        rb.useGravity = false;
        rb.isKinematic = true;
        // Must find at least four objects tagged "listner" with a GameOver component, because
        // Update reads indexes 0 to 3.
        gameOverGameObject = GameObject.FindGameObjectsWithTag("listner");
    }
    private void FixedUpdate()
    {
        if (moveingRight)
            rb.MovePosition(gameObject.transform.position + new Vector3(2, 0, 0) * moveSpeed * Time.fixedDeltaTime);
        if (moveingLeft)
            rb.MovePosition(gameObject.transform.position + new Vector3(2, 0, 0) * -1 * moveSpeed * Time.fixedDeltaTime);
    }
    // Update is called once per frame
    void Update()
    {
        if(gameObject.transform.position.x > 4)
        {
            moveingLeft = true;
            moveingRight = false;
        }
        if (gameObject.transform.position.x < -4)
        {
            moveingRight = true;
            moveingLeft = false;
        }
        if (Input.GetButtonDown("Fire1"))
        {
            moveingLeft = false;
            moveingRight = false;
            rb.useGravity = true;
            rb.isKinematic = false;
            gameObject.tag = "Player";
            gameObject.AddComponent<BoxCollider>();
            // Removing this script stops all later movement and game-over checks for the dropped
            // box.
            Destroy(gameObject.GetComponent<Box>());
        }
        if (gameOverGameObject[0].GetComponent<GameOver>().destroyThis || gameOverGameObject[1].GetComponent<GameOver>().destroyThis || gameOverGameObject[2].GetComponent<GameOver>().destroyThis || gameOverGameObject[3].GetComponent<GameOver>().destroyThis)
        {
            Destroy(gameObject);
        }
    }
}
