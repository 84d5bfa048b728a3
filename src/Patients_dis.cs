/*
 * Marks arrival at the accident site. When an object tagged Player enters the trigger, it sets
 * reaachedAccident_place and turns off its own collider so the trigger fires only once. It then
 * shows the HUD again by clearing the hide flags and resetbtnhide, and after three seconds raises
 * Pateient_Move_Dialog's flag. Start re-enables the collider and clears the static flag on each
 * scene load.
 */
using UnityEngine;
using System.Collections;

public class Patients_dis : MonoBehaviour
{
    public Vector3 scale;
    public static bool reaachedAccident_place;

    public float originalWidth = 1024f;
    public float originalHeight = 768f;
    // Use this for initialization
    void Start()
    {

        reaachedAccident_place = false;

        this.gameObject.collider.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(Hospital_Move.dialouge1);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            reaachedAccident_place = true;

            StartCoroutine("waitpatientDialouge");


            this.gameObject.collider.enabled = false;

            GUI_Controller.pausehide_btn = false;
            Player_Car.hiderace_speedbtn = false;
            Player_Car.scorehide_btn = false;
            CounterTimer.Timerhide_btn = false;
            PlayerPrefs.SetInt("resetbtnhide", 0);
        }

    }
    void OnGUI()
    {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;

        var svMat = GUI.matrix;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);


        GUI.matrix = svMat;
    }


    IEnumerator waitpatientDialouge()
    {
        yield return new WaitForSeconds(3.0f);
        Pateient_Move_Dialog.patientdialouge = true;
    }
}
