using UnityEngine;

/// <summary>
/// Spawns the sliding piece at its own position. Each tap while the round runs scores one, counts a
/// perfect drop, rises by the piece's height and spawns the next piece.
/// </summary>
public class SpawnBox : MonoBehaviour {

    public GameObject box;
    public float perfectDistance;
    public int score;

    GameObject currentBox;
    GameObject theCamera;
    float lastX;

    void Start () {
        theCamera = GameObject.FindGameObjectWithTag ("MainCamera");
        lastX = transform.position.x;
        currentBox = Instantiate (box, transform.position, Quaternion.identity);
    }

    void Update () {
        if (Input.GetButtonDown ("Fire1") && theCamera.GetComponent<cameraScript> ().doIt) {
            score++;

            // A drop within perfectDistance of the piece below is perfect.
            float x = currentBox.transform.position.x;
            if (Mathf.Abs (x - lastX) <= perfectDistance) {
                PlayerPrefs.SetInt ("Perfect", PlayerPrefs.GetInt ("Perfect") + 1);
            }
            lastX = x;

            transform.position += new Vector3 (0, box.transform.localScale.y, 0);
            currentBox = Instantiate (box, transform.position, Quaternion.identity);
        }
    }
}
