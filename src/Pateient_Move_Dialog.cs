/*
 * Shows the patient dialog once Patients_dis sets the static patientdialouge flag, three seconds
 * after the player reaches the accident site. Start clears the flag and hides both drivers. The
 * dialog's button clears Patients_dis.reaachedAccident_place, hides the drivers and raises the HUD
 * hide flags on Player_Car, GUI_Controller and CounterTimer. It also writes resetbtnhide as 1 and
 * clears its own flag, reversing what Patients_dis showed.
 */
using UnityEngine;

public class Pateient_Move_Dialog : MonoBehaviour
{
    public Vector3 scale;
    public GameObject Driver1;
    public GameObject Driver2;
    public Texture Patient_dialogue;
    public static bool patientdialouge;
    public GUIStyle hospital_btn;
    public AudioClip buttonSound;

    public float originalWidth = 1024f;
    public float originalHeight = 768f;
    void Start()
    {
        Driver1.SetActive(false);
        Driver2.SetActive(false);
        patientdialouge = false;

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnGUI()
    {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;

        var svMat = GUI.matrix;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (patientdialouge == true)
        {

            // Uses the same dialog and button rectangles as Hospital_Move, in 1024x768 layout
            // units.
            GUI.DrawTexture(new Rect(130, 90, 768, 642), Patient_dialogue);
            if (GUI.Button(new Rect(390, 530, 256, 91), string.Empty, hospital_btn))
            {
                Patients_dis.reaachedAccident_place = false;
                Player_Car.hiderace_speedbtn = true;
                Driver1.SetActive(false);
                Driver2.SetActive(false);
                patientdialouge = false;
                Player_Car.hiderace_speedbtn = true;
                Player_Car.scorehide_btn = true;
                GUI_Controller.pausehide_btn = true;
                CounterTimer.Timerhide_btn = true;
                PlayerPrefs.SetInt("resetbtnhide", 1);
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
