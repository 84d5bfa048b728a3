/*
 * Counts a level's time limit down while PlayerPrefs "resetbtnhide" is 1, and at zero raises
 * GUI_Controller.gameover once. OnGUI draws the remaining time as a bar and a number when
 * Timerhide_btn is set. It also shows Healthdow in the last ten seconds. Awake publishes this
 * component and a GUI_Controller from the same object through static fields.
 */
using UnityEngine;


public class CounterTimer : MonoBehaviour
{
		public Vector3 scale;
		public float originalWidth = 1024f;
		public float originalHeight = 768f;

		
		public Texture timertext;
		public GUIStyle timerstyle;
		private float startTime;
		private float restSeconds;
		private float roundedRestSeconds;
		private float displaySeconds;
		private float displayMinutes;
		private float displayfraction;
	
		public static float timeSinceStart;
		private int countDownSeconds;
		private string labeltext;
		public Texture healthbg;
		public Texture healthbar;
		public static bool Go;
		public static CounterTimer counterTimer;
		public static GUI_Controller gUI_Controller;
		public bool isCalled;
		/// <summary>
		/// Level length in seconds, copied into timeSinceStart in Start.
		/// </summary>
		public int level_Time;
		public static bool Timerhide_btn = false;
		public GameObject Healthdow;
		private bool show_AD;
		void Awake ()
		{
				counterTimer = GetComponent<CounterTimer> ();
				gUI_Controller = GetComponent<GUI_Controller> ();
		}

		void Start ()
		{
				Timerhide_btn = false;
				show_AD = true;
				// Static so other scripts can read the remaining time. It is reset on each scene
				// start.
				timeSinceStart = level_Time; 
				restSeconds = countDownSeconds;
				roundedRestSeconds = Mathf.CeilToInt (restSeconds); 
				displaySeconds = roundedRestSeconds % 60;
				displayMinutes = roundedRestSeconds / 60;
				displayfraction = (roundedRestSeconds * 100) % 100;
				labeltext = string.Format ("{0:00}:{1:00}:{2:00}", displayMinutes, displaySeconds, displayfraction);
		}

		void Update ()
		{
	
				// Time only drains while this key is 1, so the countdown is paused otherwise.
				if (PlayerPrefs.GetInt ("resetbtnhide") == 1) {
						timeSinceStart -= Time.deltaTime;
						
				}
				// Clamped at zero. isCalled makes gameover and the log fire only once, and re-arms
				// if time rises above zero.
				if (timeSinceStart <= 0) {
						timeSinceStart -= Time.deltaTime;
						timeSinceStart = 0f;
						if (!isCalled) {
								isCalled = true;
								GUI_Controller.gameover = true;
								Debug.Log ("level failed");
						}
             
				} else {
						isCalled = false;
		
				}
		}

		void OnGUI ()
		{
				scale.x = Screen.width / originalWidth;
				scale.y = Screen.height / originalHeight;
				scale.z = 1;
				Matrix4x4 svMat = GUI.matrix;		
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
				if (Timerhide_btn) {
						GUI.DrawTexture (new Rect (0, 150, 170, 60), healthbg);
						// The bar is 2 units wide per second, e.g. 85 seconds fills the 170-wide
						// background.
						GUI.DrawTexture (new Rect (0, 150, timeSinceStart * 2, 60), healthbar);
						// The int cast truncates, so 9.7 seconds shows as 9.
						GUI.Label (new Rect (80, 153, 300, 50), (int)timeSinceStart + string.Empty, timerstyle);
				}
				// Both bounds are exclusive, so Healthdow hides again once time reaches exactly
				// zero.
				if (timeSinceStart < 10 && timeSinceStart > 0) {
						Healthdow.SetActive (true);
			
				} else {
						Healthdow.SetActive (false);
				}
				
				if (restSeconds <= 10) {
						roundedRestSeconds = Mathf.CeilToInt (restSeconds); 
						displaySeconds = restSeconds % 60;
						displayMinutes = restSeconds / 60;
						displayfraction = (Time.time * 100) % 100;
						labeltext = string.Format ("{0:00}:{1:00}:{2:00}", displayMinutes, displaySeconds, displayfraction);
				}
				GUI.matrix = svMat;
		}
}
