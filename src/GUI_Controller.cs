/*
 * Draws a pause overlay with immediate-mode GUI, scaled from a 1024x768 layout to the real screen.
 * Public static flags such as pause, resume and pausehide_btn can be read and set from other
 * classes, and this code also sets the hide flags on VehicleControl and CounterTimer. Awake resets
 * the flags and the time scale, Start shows a first-run panel once, and OnGUI handles pausing,
 * resuming, restarting and going back to the menu.
 */
using UnityEngine;

public class GUI_Controller : MonoBehaviour {

    public Vector3 scale;
    public static  bool pause;
    public static  bool resume;

    public static  bool missionfailed;
    public static  bool missionsuccess;


    public  GUIStyle pausebtn;
    public AudioClip btnaudio;

    public Texture Mission_failedbg;
    public Texture pausedbg;
   
    public  Texture Gameover_bg;
    public  Texture Mission_complete_bg; 
    public static bool gameover;

    public GUIStyle restartstyle;
    public GUIStyle resumestyle;
    public GUIStyle menustyle;
    public GUIStyle nextstyle;

    public static bool reachedAtPlatform;
    public static bool pausehide_btn;
    public  static int playerscore;

    bool horizontalOrientation = false;
    bool show_AD = false;
    public AudioClip buttonSound;
    public GameObject[] UnLockedButton;
    public GameObject[] LockedButton;

    public static bool vol = true;
    public GameObject xinshou;
    void Awake()
    {
        pausehide_btn = false;
        // Static fields keep their values across scene loads, and pausing leaves timeScale at 0,
        // so both are reset here or a reloaded scene would start frozen or paused.
        Time.timeScale = 1;
        pause = false;
        resume = true;
        missionfailed = false;
        missionsuccess = false;
    }

	// Use this for initialization
	void Start () {
        // A missing key reads as 0, which counts as the first run; storing 2 sends every later
        // start to the else branch.
        isfirsttime = PlayerPrefs.GetInt("isfirsttime", 0);
        if (isfirsttime == 0)
        {
            SDK.OnShowAd(2);
            // Invoke runs on scaled time, so the panel stays up longer if timeScale drops to 0
            // during the 3 seconds.
            Invoke("gbxs", 3f);
            xinshou.SetActive(true);
            PlayerPrefs.SetInt("isfirsttime", 2);
        }
        else
        {
            xinshou.SetActive(false);
        }
	}
    public int isfirsttime = -1;
    void gbxs()
    {
        xinshou.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
     
            
	}


    public float originalWidth = 1024f;  // define here the original resolution
    public float originalHeight = 768f;

    void OnGUI()
    {
        // On a 2048x1536 screen the scale is 2,2, so the pause button at 900,80 size 120 is drawn
        // at 1800,160 with size 240.
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix

        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        if (pausehide_btn)
        {
            if (GUI.Button(new Rect(900, 80, 120, 120), string.Empty,pausebtn))
            {
                SDK.OnShowAd(5);
                VehicleControl.hiderace_speedbtn = false;
                VehicleControl.scorehide_btn = false;
                // OnGUI still runs when timeScale is 0, so the overlay keeps taking clicks while
                // the game is frozen.
                Time.timeScale = 0;
               
                resume = false;
                pause = true;
                menubtnsound();
            }
        }
        if (pause == true)
        {//if pause , then hide these buttons
            // This runs every frame while paused and keeps the HUD hidden until Resume sets these
            // flags back to true.
            pausehide_btn = false;
            VehicleControl.hiderace_speedbtn = false;
            VehicleControl.scorehide_btn = false;
            CounterTimer.Timerhide_btn = false;

            GUI.DrawTexture(new Rect(200, 200, 619,334),pausedbg);
            
            if (GUI.Button(new Rect(220, 350, 200, 64), string.Empty, resumestyle))
            {
                pause = false;
                pausehide_btn = true;
                VehicleControl.hiderace_speedbtn = true;
                VehicleControl.scorehide_btn = true;
                
                CounterTimer.Timerhide_btn = true;
                Time.timeScale = 1;
                resume = true;
                pause = false;
            }
            if (GUI.Button(new Rect(420, 350, 200, 64), string.Empty, restartstyle))
            {
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

                Handheld.StartActivityIndicator();
                // Reloading runs Awake again, which restores timeScale from 0 to 1.
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(620, 350, 200, 64), string.Empty, menustyle))
            {
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                Application.LoadLevel("GamePlay1");
            }
        }

        // Restoring the matrix keeps this scaling out of GUI drawn later in the frame.
        GUI.matrix = svMat; // restore matrix
    }
    void menubtnsound()
    {
        audio.PlayOneShot(buttonSound);
    }




    
}
