/*
 * Stages a mission intro each time its object is enabled. OnEnable switches off the police camera
 * and the SmartAICar2_3 driver on each selector, shows two enemies, writes StartGame as 0 and
 * starts a five-second wait. When the wait ends, the enemies are hidden and the static dialouge
 * flag makes OnGUI draw the start dialog. Its button calls SDK.OnShowAd, restores the camera and
 * AI, hides the cube, sets HUD hide flags and clears the flag.
 */
using UnityEngine;
using System.Collections;

public class Mission_Selection : MonoBehaviour
{

    public Vector3 scale;
    public GUIStyle gobtn;

    public Texture startdialouge;
    public static bool dialouge;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject[] selectorArr;
    public AudioClip gobtn_sound;
    public GameObject cube;
    public float originalWidth = 1024f;
    public float originalHeight = 768f;
    public GameObject policecamera3;


    void Start()
    {
    }

    void OnEnable()
    {
        Debug.Log("jjjjjjjjjjj");

        policecamera3.SetActive(false);


        // Each selector entry must carry a SmartAICar2_3 component, or GetComponent returns null
        // and the enabled write throws.
        for (int i = 0; i < selectorArr.Length; ++i)
        {
            selectorArr[i].GetComponent<SmartAICar2_3>().enabled = false;
        }
        Enemy1.SetActive(true);
        Enemy2.SetActive(true);

        StartCoroutine(dialoughide());
        Debug.Log("Sam");

        PlayerPrefs.SetInt("StartGame", 0);
    }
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
        if (dialouge == true)
        {


            GUI.DrawTexture(new Rect(250, 200, 619, 334), startdialouge);
            if (GUI.Button(new Rect(430, 420, 254, 75), string.Empty, gobtn))
            {
                SDK.OnShowAd((int)SDK.AdSelect.ON_START_PLAYING);
                policecamera3.SetActive(true);
                cube.SetActive(false);
                for (int i = 0; i < selectorArr.Length; ++i)
                {
                    selectorArr[i].GetComponent<SmartAICar2_3>().enabled = true;
                }
                VehicleControl.hiderace_speedbtn = true;
                GUI_Controller.pausehide_btn = true;
                VehicleControl.scorehide_btn = true;
                ResetNew.resetbtn_hide = true;
                dialouge = false;
                PlayerPrefs.SetInt("Resethose", 1);
            }
        }

        GUI.matrix = svMat;

    }

    IEnumerator dialoughide()
    {
        Debug.Log("jjjjjjjjjjj");

        // The coroutine runs on this object, so deactivating it within the five seconds stops the
        // wait and the dialog is not raised.
        yield return new WaitForSeconds(5);
        dialouge = true;
        Enemy1.SetActive(false);
        Enemy2.SetActive(false);

    }
}
