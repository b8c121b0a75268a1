using UnityEngine;

/// <summary>
/// Same overlay as Fading, but with a fixed speed of 1.5, so a full fade either way takes 1 / 1.5 ≈
/// 0.67 s of frame time.
/// </summary>
public class Fading1 : MonoBehaviour {

    public Texture2D fadeOutTexture;

    private float fadeSpeed = 1.5f;     // Speed that the screen fades to and from black.

    private int drawDepth = -1000;   // Texture order in drawing hierarchy (Low # = overlay).
    private float alpha = 1.0f;      // Texture alpha: opaque (1) or invisible (0).
    /// <summary>
    /// Together with alpha 1, this makes each scene start covered and clear without any call to
    /// BeginFade.
    /// </summary>
    private int fadeDir = -1;        // 1 = fade in, -1 = fade out (default = -1, transparent out)

    /// <summary>
    /// OnGUI runs once per GUI event, often several times a frame; alpha advances only on the repaint
    /// event, so a fade takes 1 / fadeSpeed.
    /// </summary>
    private void OnGUI() {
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
    public float BeginFade(int direction) {
        fadeDir = direction;

        // Always 1.5, so callers can use 1 / 1.5 as the fade length.
        return fadeSpeed;
    }

    /// <summary>Resets the overlay to fully opaque when a level has finished loading.</summary>
    private void OnLevelWasLoaded() {
        // Only alpha resets. The direction from the last BeginFade call is kept, so after a
        // fade-in the loaded scene stays covered.
        alpha = 1.0f;
    }
}
