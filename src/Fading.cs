using UnityEngine;
using System.Collections;

/// <summary>
/// Draws fadeOutTexture over the whole screen with an alpha that moves by fadeDir * fadeSpeed per
/// second, clamped to 0..1. It starts opaque and fading out.
/// </summary>
public class Fading : MonoBehaviour {
    /// <summary>
    /// Starts at 100, so the opening fade-out clears within about 0.01 s, normally the first frame.
    /// lowspeed lowers it to 1.5 after one second.
    /// </summary>
    private float fadeSpeed = 100f;          // Speed that the screen fades to and from black.

    public Texture2D fadeOutTexture;

   
    
    private int drawDepth = -1000;          // Texture order in drawing hierarchy (Low # = overlay).
    private float alpha = 1.0f;             // Texture alpha: opaque (1) or invisible (0).
    private int fadeDir = -1;               // 1 = fade in, -1 = fade out (default = -1, transparent out)

    private void Start(){
        // The coroutine is started by name, so this string must match the method name exactly.
        StartCoroutine("lowspeed");
    }

    IEnumerator lowspeed(){
        yield return new WaitForSeconds(1f);
        fadeSpeed = 1.5f;

    }

    /// <summary>
    /// Only alpha is reset. fadeDir keeps its last value, so after BeginFade(1) the new scene stays
    /// covered.
    /// </summary>
    private void OnLevelWasLoaded(){

        alpha = 1.0f;
    }

    /// <summary>Main GUI update.</summary>
    private void OnGUI(){
        // Fade out from black by changing the alpha over time, once a frame (on the repaint event).
        if (Event.current.type == EventType.Repaint)
            alpha += fadeDir * fadeSpeed * Time.deltaTime;

        // Force (clamp) the number between 0 and 1 because GUI.color uses alpha values between 0 and 1.
        alpha = Mathf.Clamp01(alpha);

        // Set the alpha of the GUI color, keeping its RGB values.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);

        GUI.depth = drawDepth;

        // Draw fade image across whole screen. 
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
    }

    /// <summary>A managed function to start fade process from outside. Set direction: -1 = fade out, 1 = fade in</summary>
    public float BeginFade(int direction){
        // Returns the speed in effect at the call: 100 during the first second, 1.5 afterwards. At
        // 1.5, a full fade takes about 0.67 s.
        fadeDir = direction;    
        return fadeSpeed;
    }
}
