/*
 * Runs the opening step of a hospital level. Start hides the ambulance and raises the static
 * dialouge1 flag, so OnGUI draws the dialog from the first frame. The dialog's button sets static
 * hide flags read by Player_Car, GUI_Controller and CounterTimer, activates the ambulance, and
 * writes StartGame and resetbtnhide to PlayerPrefs. It also clears dialouge1, so the dialog is not
 * drawn again.
 */
using UnityEngine;

/// <summary>
/// Shows the hospital dialog from the level's start; its button starts the ambulance stage and hides
/// the race, score, pause and timer buttons.
/// </summary>
public class Hospital_Move : MonoBehaviour
{

    public Vector3 scale;
    public GUIStyle amboulancebtn;

    public Texture hospital_dialogue;
    public static bool dialouge1;
    public GameObject Ambulance;

    public AudioClip buttonSound;

    public float originalWidth = 1024f;
    public float originalHeight = 768f;

    void Start()
    {
        PlayerPrefs.SetInt("resetbtnhide", 0);
        Ambulance.SetActive(false);
        dialouge1 = true;

    }

    void Update()
    {

    }
    void OnGUI()
    {
        // GUI rectangles are laid out for 1024x768. On a 2048x1536 screen both factors are 2, so
        // the dialog placed at (130, 90) draws at (260, 180).
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;

        var svMat = GUI.matrix;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        if (dialouge1 == true)
        {


            GUI.DrawTexture(new Rect(130, 90, 768, 642), hospital_dialogue);
            if (GUI.Button(new Rect(390, 530, 256, 91), string.Empty, amboulancebtn))
            {
                Player_Car.hiderace_speedbtn = true;
                Player_Car.scorehide_btn = true;
                GUI_Controller.pausehide_btn = true;
                CounterTimer.Timerhide_btn = true;
                Ambulance.SetActive(true);
                PlayerPrefs.SetInt("StartGame", 1);
                PlayerPrefs.SetInt("resetbtnhide", 1);
                dialouge1 = false;
                menubtnsound();

                    
            }
        }

        GUI.matrix = svMat;

    }

    void menubtnsound()
    {
        audio.PlayOneShot(buttonSound);
    }

}
