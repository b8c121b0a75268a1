/*
 * Recolors this object and the object tagged Plane according to the score held by the
 * SpawnBox-tagged object, but only while the MainCamera's cameraScript.doIt is true. Start paints
 * the colour for the current score band at once. Update then runs every frame in a fixed order:
 * doLerp eases both renderers toward lerpColor, band checks snap both to a fixed colour, and exact
 * multiples of ten pick the next lerpColor. The two renderers and lerpColor are the state shared
 * between Update and doLerp. While doIt is false, the target becomes col1 and both renderers fade
 * toward it.
 */
using UnityEngine;

public class ColorChange : MonoBehaviour {
    /// <summary>
    /// Public, but Start replaces any Inspector value with the object found by the Plane tag, so
    /// that tag decides which surface is recoloured.
    /// </summary>
    public GameObject plane;
    /// <summary>
    /// Both renderer fields are looked up again right before every write, so they never need to be
    /// valid between calls.
    /// </summary>
    Renderer boxRend;
    Renderer planeRend;
    public Camera cam;

    /// <summary>
    /// Palette indexed by score band: colN is used for scores between 10·(N−1) and 10·N. col15 is
    /// reached only as a fade target at score 140.
    /// </summary>
    public Color col1;
    public Color col2;
    public Color col3;
    public Color col4;
    public Color col5;
    public Color col6;
    public Color col7;
    public Color col8;
    public Color col9;
    public Color col10;
    public Color col11;
    public Color col12;
    public Color col13;
    public Color col14;
    public Color col15;
    public Color col16;
    public Color col17;
    public Color col18;
    public Color col19;
    public Color col20;

    /// <summary>
    /// Found by the SpawnBox tag. Its SpawnBox.score is read again on every comparison rather than
    /// cached, so each check sees the current value.
    /// </summary>
    private GameObject Spawnhere;

    /// <summary>
    /// Multiplied by Time.deltaTime to get the per-frame lerp fraction. For example, 5 × 0.02 s
    /// gives 0.1, so each frame covers a tenth of the remaining gap; larger values make the fade
    /// framerate-independent only approximately.
    /// </summary>
    public float colorlerpSmoothing;

    /// <summary>
    /// Target colour for doLerp. Update changes it only when doIt is false (to col1) or when the
    /// score sits exactly on a multiple of ten.
    /// </summary>
    public Color lerpColor;

    /// <summary>
    /// The MainCamera-tagged object. Its cameraScript.doIt flag gates all score-based colouring
    /// here.
    /// </summary>
    private GameObject camera;

    // Use this for initialization
    void Start() {
        // All three tags must resolve to objects in the scene. If any lookup returns null, the
        // GetComponent calls below throw a NullReferenceException.
        Spawnhere = GameObject.FindGameObjectWithTag("SpawnBox");
        plane = GameObject.FindGameObjectWithTag("Plane");
        camera = GameObject.FindGameObjectWithTag("MainCamera");

        // With doIt false, Start leaves both materials as they are. Update's fade toward col1
        // takes over from the first frame.
        if (camera.GetComponent<cameraScript>().doIt) {
            // The band tests use strict bounds on both sides, so exact multiples of ten (10, 20,
            // …) match none of them and are handled by the equality block further down. For
            // example, score 25 passes only the 20–30 test and paints col3.
            if (Spawnhere.GetComponent<SpawnBox>().score < 10) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col1;
                boxRend.material.color = col1;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 20 && Spawnhere.GetComponent<SpawnBox>().score > 10) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col2;
                boxRend.material.color = col2;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 30 && Spawnhere.GetComponent<SpawnBox>().score > 20) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col3;
                boxRend.material.color = col3;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 40 && Spawnhere.GetComponent<SpawnBox>().score > 30) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col4;
                boxRend.material.color = col4;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 50 && Spawnhere.GetComponent<SpawnBox>().score > 40) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col5;
                boxRend.material.color = col5;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 60 && Spawnhere.GetComponent<SpawnBox>().score > 50) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col6;
                boxRend.material.color = col6;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 70 && Spawnhere.GetComponent<SpawnBox>().score > 60) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col7;
                boxRend.material.color = col7;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 80 && Spawnhere.GetComponent<SpawnBox>().score > 70) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col8;
                boxRend.material.color = col8;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 90 && Spawnhere.GetComponent<SpawnBox>().score > 80) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col9;
                boxRend.material.color = col9;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 100 && Spawnhere.GetComponent<SpawnBox>().score > 90) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col10;
                boxRend.material.color = col10;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 110 && Spawnhere.GetComponent<SpawnBox>().score > 100) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col11;
                boxRend.material.color = col11;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 120 && Spawnhere.GetComponent<SpawnBox>().score > 110) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col12;
                boxRend.material.color = col12;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 130 && Spawnhere.GetComponent<SpawnBox>().score > 120) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col13;
                boxRend.material.color = col13;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 140 && Spawnhere.GetComponent<SpawnBox>().score > 130) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col14;
                boxRend.material.color = col14;
            }





            // Covers the boundary scores the strict bands skip: score 10 gets col1 and score 20
            // gets col2, i.e. the colour of the band below. Score 9 already matched the first band
            // and is simply painted col1 again.
            if (Spawnhere.GetComponent<SpawnBox>().score == 9 || Spawnhere.GetComponent<SpawnBox>().score == 10) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col1;
                planeRend.material.color = col1;

            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 19 || Spawnhere.GetComponent<SpawnBox>().score == 20) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col2;
                planeRend.material.color = col2;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 29 || Spawnhere.GetComponent<SpawnBox>().score == 30) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col3;
                planeRend.material.color = col3;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 39 || Spawnhere.GetComponent<SpawnBox>().score == 40) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col4;
                planeRend.material.color = col4;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 49 || Spawnhere.GetComponent<SpawnBox>().score == 50) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col5;
                planeRend.material.color = col5;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 59 || Spawnhere.GetComponent<SpawnBox>().score == 60) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col6;
                planeRend.material.color = col6;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 69 || Spawnhere.GetComponent<SpawnBox>().score == 70) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col7;
                planeRend.material.color = col7;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 79 || Spawnhere.GetComponent<SpawnBox>().score == 80) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col8;
                planeRend.material.color = col8;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 89 || Spawnhere.GetComponent<SpawnBox>().score == 90) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col9;
                planeRend.material.color = col9;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 99 || Spawnhere.GetComponent<SpawnBox>().score == 100) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col10;
                planeRend.material.color = col10;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 109 || Spawnhere.GetComponent<SpawnBox>().score == 110) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col11;
                planeRend.material.color = col11;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 119 || Spawnhere.GetComponent<SpawnBox>().score == 120) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col12;
                planeRend.material.color = col12;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 129 || Spawnhere.GetComponent<SpawnBox>().score == 130) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col13;
                planeRend.material.color = col13;
            }
            // Score 140 is the last value handled here. For any score above 140, Start assigns no
            // colour at all.
            if (Spawnhere.GetComponent<SpawnBox>().score == 139 || Spawnhere.GetComponent<SpawnBox>().score == 140) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                boxRend.material.color = col14;
                planeRend.material.color = col14;
            }
        }
    }

    /// <summary>
    /// Eases the plane and this box a fraction of the way toward lerpColor. Both lerps start from
    /// the box's current colour, so after the call the plane and the box always hold the same
    /// colour, even if the plane had drifted.
    /// </summary>
    void doLerp() {
        planeRend = plane.GetComponent<Renderer>();
        boxRend = GetComponent<Renderer>();
        // Color.Lerp clamps its fraction to 0–1. A frame long enough to push deltaTime ×
        // colorlerpSmoothing past 1 therefore lands exactly on lerpColor instead of overshooting.
        planeRend.material.color = Color.Lerp(boxRend.material.color, lerpColor, Time.deltaTime * colorlerpSmoothing);
        // The box is read again here but has not changed yet, so it gets the same interpolated
        // value as the plane.
        boxRend.material.color = Color.Lerp(boxRend.material.color, lerpColor, Time.deltaTime * colorlerpSmoothing);

    }

    /// <summary>
    /// doLerp runs first, so any band assignment later in the same frame overwrites the faded
    /// colour. The fade is visible only on frames where no band matches.
    /// </summary>
    void Update() {
        doLerp();

        // While doIt is false, no band snapping happens, so both renderers fade toward col1 at the
        // colorlerpSmoothing rate.
        if (!camera.GetComponent<cameraScript>().doIt) {
            lerpColor = col1;
        }

        if (camera.GetComponent<cameraScript>().doIt) {
            // Same banding as Start, applied every frame. Within a band the colour is pinned to
            // colN, and any lerp result from doLerp is discarded each frame.
            if (Spawnhere.GetComponent<SpawnBox>().score < 10) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col1;
                boxRend.material.color = col1;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 20 && Spawnhere.GetComponent<SpawnBox>().score > 10) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col2;
                boxRend.material.color = col2;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 30 && Spawnhere.GetComponent<SpawnBox>().score > 20) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col3;
                boxRend.material.color = col3;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 40 && Spawnhere.GetComponent<SpawnBox>().score > 30) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col4;
                boxRend.material.color = col4;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 50 && Spawnhere.GetComponent<SpawnBox>().score > 40) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col5;
                boxRend.material.color = col5;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 60 && Spawnhere.GetComponent<SpawnBox>().score > 50) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col6;
                boxRend.material.color = col6;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 70 && Spawnhere.GetComponent<SpawnBox>().score > 60) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col7;
                boxRend.material.color = col7;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 80 && Spawnhere.GetComponent<SpawnBox>().score > 70) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col8;
                boxRend.material.color = col8;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 90 && Spawnhere.GetComponent<SpawnBox>().score > 80) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col9;
                boxRend.material.color = col9;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 100 && Spawnhere.GetComponent<SpawnBox>().score > 90) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col10;
                boxRend.material.color = col10;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 110 && Spawnhere.GetComponent<SpawnBox>().score > 100) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col11;
                boxRend.material.color = col11;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 120 && Spawnhere.GetComponent<SpawnBox>().score > 110) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col12;
                boxRend.material.color = col12;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 130 && Spawnhere.GetComponent<SpawnBox>().score > 120) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col13;
                boxRend.material.color = col13;
            }

            if (Spawnhere.GetComponent<SpawnBox>().score < 140 && Spawnhere.GetComponent<SpawnBox>().score > 130) {
                planeRend = plane.GetComponent<Renderer>();
                boxRend = GetComponent<Renderer>();
                planeRend.material.color = col14;
                boxRend.material.color = col14;
            }


            // Only on these exact multiples of ten does no band match, so doLerp's fade is what
            // shows. For example, at score 10 the box still holds col1, lerpColor becomes col2
            // here, and the fade starts on the next frame. When the score reaches 11, the 10–20
            // band snaps both renderers to col2.
            if (Spawnhere.GetComponent<SpawnBox>().score == 10) {

                lerpColor = col2;

            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 20) {

                lerpColor = col3;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 30) {

                lerpColor = col4;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 40) {

                lerpColor = col5;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 50) {

                lerpColor = col6;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 60) {

                lerpColor = col7;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 70) {

                lerpColor = col8;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 80) {

                lerpColor = col9;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 90) {

                lerpColor = col10;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 100) {

                lerpColor = col11;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 110) {

                lerpColor = col12;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 120) {

                lerpColor = col13;
            }
            if (Spawnhere.GetComponent<SpawnBox>().score == 130) {

                lerpColor = col14;
            }
            // Score 140 targets col15. For scores above 140 no band or equality test matches, so
            // lerpColor keeps its last value and both renderers keep fading toward it.
            if (Spawnhere.GetComponent<SpawnBox>().score == 140) {

                lerpColor = col15;
            } 
        }
    }
}
