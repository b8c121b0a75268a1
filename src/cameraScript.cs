using UnityEngine;

/// <summary>
/// doIt is true while the round runs and turns false once a GameOver on the "listner" objects has
/// gameOver.
/// </summary>
public class cameraScript : MonoBehaviour {

    public bool doIt = true;
    GameObject[] listners;

    void Start () {
        listners = GameObject.FindGameObjectsWithTag ("listner");
    }

    void Update () {
        foreach (GameObject listner in listners) {
            if (listner.GetComponent<GameOver> ().gameOver) {
                doIt = false;
            }
        }
    }
}
