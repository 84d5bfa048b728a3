/*
 * Shows a failure dialog at the trigger the player last entered. failed_dialouge reads and writes
 * GUI_Controller.gameover, so the dialog appears only when that flag is set elsewhere and this
 * object's trigger has been entered. Entering the trigger also stores this object's name in the
 * static returnPoint. The retry button reloads the current scene and resets the flags.
 */
using UnityEngine;

public class LeveL_Handlers : MonoBehaviour
{
    public Vector3 scale;
    public GameObject level0playerPoint;
    public GameObject level1playerPoint;
    public GameObject level2playerPoint;
    public GameObject level3playerPoint;
    public GameObject level4playerPoint;
    public GameObject level5playerPoint;
    public GameObject level6playerPoint;
    public GameObject level7playerPoint;
    public GameObject level8playerPoint;
    public Texture oops_bg;
    /// <summary>
    /// This is a static proxy, not a separate field, so setting it to false in Start or after retry
    /// clears GUI_Controller.gameover itself.
    /// </summary>
    public static bool failed_dialouge { get { return GUI_Controller.gameover; } set { GUI_Controller.gameover = value; } }
    public GUIStyle retry_btn;
    public bool oopshide;

    public GameObject player;
    static public string returnPoint;
    bool dialogueShown;

    public AudioClip retrysound;

    public float originalWidth = 1024f;
    public float originalHeight = 768f;
    bool show_AD;
    void Awake()
    {
    }
    void Start()
    {

        dialogueShown = false;
        failed_dialouge = false;
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        returnPoint = transform.name;
        dialogueShown = true;
    }
    void OnGUI()
    {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;

        var svMat = GUI.matrix;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        if (failed_dialouge == true && dialogueShown)
        {

            PlayerPrefs.SetInt("StartGame", 0);
            GUI.DrawTexture(new Rect(200, 100, 692, 604), oops_bg);
            if (GUI.Button(new Rect(380, 610, 280, 80), string.Empty, retry_btn))
            {
                // LoadLevel returns before the statements below it, so the flag reset, the
                // StartGame write and the sound still run. The reset matters because statics keep
                // their value across scene reloads.
                dialogueShown = false;
                Application.LoadLevel(Application.loadedLevel);
                Debug.Log("adsda" + failed_dialouge);
                failed_dialouge = false;
                PlayerPrefs.SetInt("StartGame", 1);
                audio.PlayOneShot(retrysound);
            }
        }
        GUI.matrix = svMat;
    }

}
