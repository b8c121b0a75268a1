/*
 * Sets gameOver and destroyThis when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

    public bool destroyThis;
    public bool gameOver;


	void Start () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            gameOver = true;
            destroyThis = true;
        }

    }
}
