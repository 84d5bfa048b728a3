/*
 * Draws a full level-selection menu with immediate-mode GUI every frame. OnGUI scales a 1024x768
 * layout to the screen, draws the background, and places nine level buttons in rows of four, four
 * and one, plus a back button. A click loads the named scene directly. Nothing here reads
 * PlayerPrefs, so no button depends on saved unlock state.
 */
using UnityEngine;

public class Levels_Selection : MonoBehaviour

{
    public Vector3 scale;
    public GUIStyle buton1;
    public GUIStyle buton2;
    public GUIStyle buton3;
    public GUIStyle buton4;
    public GUIStyle buton5;
    public GUIStyle buton6;
    public GUIStyle buton7;
    public GUIStyle buton8;
    public GUIStyle buton9;
    public GUIStyle locked_button1;
    public Texture level_bg;
    public GUIStyle backbtn;
    public float originalWidth = 1024f;
    public float originalHeight = 768f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnGUI()
    {
        // An int screen size divided by a float field gives a fractional factor. A 1280x720 screen
        // gives x 1.25 and y 0.9375, so the layout is stretched unevenly.
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;

        var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        // The background starts at (10, 10) but keeps the full 1024x768 size, so in layout units
        // it runs 10 past the right and bottom edges.
        GUI.DrawTexture(new Rect(10, 10, originalWidth, originalHeight), level_bg);

        // Each button is 141 by 113. Columns start at x 100, 250, 400 and 550, leaving a 9-unit
        // gap between neighbours (100 + 141 = 241, next at 250). Rows start at y 200, 400 and 600,
        // and the last row ends at 713, inside 768.
        if (GUI.Button(new Rect(100, 200, 141, 113), string.Empty, buton1))
        {
            // GUI.Button reports true only on the event that completes the click, so the scene
            // load is requested once per click.
            Application.LoadLevel("GamePlay");
        }
        if (GUI.Button(new Rect(250, 200, 141, 113), string.Empty, buton2))
        {
            Application.LoadLevel("GamePlay2");

        }
        if (GUI.Button(new Rect(400f, 200, 141, 113), string.Empty, buton3))
        {
            Application.LoadLevel("GamePlay3");

        }

        if (GUI.Button(new Rect(550f, 200, 141, 113), string.Empty, buton4))
        {
            Application.LoadLevel("GamePlay4");

        }

        if (GUI.Button(new Rect(100, 400, 141, 113), string.Empty, buton5))
        {
            Application.LoadLevel("GamePlay5");


        }

        if (GUI.Button(new Rect(250, 400, 141, 113), string.Empty, buton6))
        {
            Application.LoadLevel("GamePlay6");

        }
        if (GUI.Button(new Rect(400f, 400, 141, 113), string.Empty, buton7))
        {

            Application.LoadLevel("GamePlay7");

        }
        if (GUI.Button(new Rect(550f, 400, 141, 113), string.Empty, buton8))
        {
            Application.LoadLevel("GamePlay8");

        }
        // The ninth button sits alone in the third row, on the same row as the back button at x
        // 700.
        if (GUI.Button(new Rect(100, 600, 141, 113), string.Empty, buton9))
        {
            Application.LoadLevel("GamePlay9");

        }
        // These buttons repeat the rectangles above; both copies are drawn and the first one takes
        // the click.
        if (GUI.Button(new Rect(100, 200, 141, 113), string.Empty, buton1))
        {
            Application.LoadLevel("GamePlay");

        }
        if (GUI.Button(new Rect(250, 200, 141, 113), string.Empty, buton2))
        {
            Application.LoadLevel("GamePlay2");

        }
        if (GUI.Button(new Rect(400f, 200, 141, 113), string.Empty, buton3))
        {
            Application.LoadLevel("GamePlay3");

        }

        if (GUI.Button(new Rect(550f, 200, 141, 113), string.Empty, buton4))
        {
            Application.LoadLevel("GamePlay4");

        }

        if (GUI.Button(new Rect(100, 400, 141, 113), string.Empty, buton5))
        {
            Application.LoadLevel("GamePlay5");


        }

        if (GUI.Button(new Rect(250, 400, 141, 113), string.Empty, buton6))
        {
            Application.LoadLevel("GamePlay6");

        }
        if (GUI.Button(new Rect(400f, 400, 141, 113), string.Empty, buton7))
        {

            Application.LoadLevel("GamePlay7");

        }
        if (GUI.Button(new Rect(550f, 400, 141, 113), string.Empty, buton8))
        {
            Application.LoadLevel("GamePlay8");

        }
        if (GUI.Button(new Rect(100, 600, 141, 113), string.Empty, buton9))
        {
            Application.LoadLevel("GamePlay9");

        }
        if (GUI.Button(new Rect(700, 600, 141, 113), string.Empty, backbtn))
        {
            Application.LoadLevel("mainmenu");

        }

        // restore matrix before returning
        GUI.matrix = svMat; // restore matrix
    }
}
