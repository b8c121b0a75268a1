using UnityEngine;
using UnityEngine.UI;

public class Lerps : MonoBehaviour {

	Renderer rend;
	public float smoothing = 1f;
	public Color color1; 
	public Color color2; 

	// Use this for initialization
	void Start () {
		rend = gameObject.GetComponent<Renderer>();

	}
	
	// Update is called once per frame
	void Update () {

		// PingPong makes t go 0→1→0 over two seconds, so the colour swings between color1 and
		// color2.
		rend.material.color = Color.Lerp (color1, color2, Mathf.PingPong (Time.time, 1));


	}




}
