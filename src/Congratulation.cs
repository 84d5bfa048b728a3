/*
 * Shows a congratulation dialog while the static flag dialouge1 is set, and each frame saves
 * whether the player has reached the platform. When the dialog's button is pressed, it advances
 * the saved level, unlocks the next one, clears the shared flags and loads the matching GamePlay
 * scene. Nothing in this class sets dialouge1 to true. Serve_Icecream.reachAtPlatform is shared
 * state with that class.
 */
using UnityEngine;
using UnityEngine.UI;

public class Congratulation : MonoBehaviour
{
		public Vector3 scale;
		/// <summary>
		/// OnGUI lays out its rects in this reference size and scales them to the screen, e.g. a
		/// 2048x1536 screen gives a scale of 2, so x 200 draws at 400.
		/// </summary>
		public float originalWidth = 1024f;
		public float originalHeight = 768f;

		public GUIStyle gobtn_bus;

		public Texture dialogue_Congrate;
		/// <summary>
		/// Start clears both static flags, because static values outlive a scene load and would
		/// otherwise show the dialog again at once.
		/// </summary>
		public static bool dialouge1 = false;

		public Transform enemyreturnpos;
		public static bool enemyReturn = false;
		public AudioClip gobtn_Audio;
		void Start ()
		{
				dialouge1 = false;
				enemyReturn = false;
		}

		void Update ()
		{
				// Rewritten every frame, so the saved key follows the live flags rather than
				// holding the last change.
				if (Serve_Icecream.reachAtPlatform || dialouge1) {
						PlayerPrefs.SetInt ("reachAtPlatform", 1);
				} else {
						PlayerPrefs.SetInt ("reachAtPlatform", 0);
				}
		}

		void OnGUI ()
		{
				scale.x = Screen.width / originalWidth;
				scale.y = Screen.height / originalHeight;
				scale.z = 1;
				Matrix4x4 svMat = GUI.matrix;
				// save current matrix
				// substitute matrix - only scale is altered from standard
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
				if (dialouge1) {
						GUI.DrawTexture (new Rect (200, 100, 692, 604), dialogue_Congrate);			
						if (GUI.Button (new Rect (380, 620, 307, 63), string.Empty, gobtn_bus)) {
								PlayerPrefs.SetInt ("StartGame", 1);

								// Below 8 the level advances and the one after it unlocks, e.g.
								// SelectLevel 2 becomes 3 and Level4 is set to 1. The last level,
								// SelectLevel 8, is left as is and GamePlay9 loads again.
								if (PlayerPrefs.GetInt ("SelectLevel") < 8) {
										PlayerPrefs.SetInt ("SelectLevel", PlayerPrefs.GetInt ("SelectLevel") + 1);
										PlayerPrefs.SetInt ("Level" + (PlayerPrefs.GetInt ("SelectLevel") + 1), 1);
								}
								// Cleared before the load so the next scene does not open with the
								// dialog or the platform state still set.
								dialouge1 = false;
								Serve_Icecream.reachAtPlatform = false;
								PlayerPrefs.SetInt ("reachAtPlatform", 0);
								congratulationbtnsound ();
								// Reads SelectLevel after it has been advanced. Value n loads
								// GamePlay with suffix n+1, and 0 loads plain GamePlay. For
								// example, 3 loads GamePlay4.
								if (PlayerPrefs.GetInt ("SelectLevel") == 0) {
										Application.LoadLevel ("GamePlay");
								}
								if (PlayerPrefs.GetInt ("SelectLevel") == 1) {
										Application.LoadLevel ("GamePlay2");
								}
								if (PlayerPrefs.GetInt ("SelectLevel") == 2) {
										Application.LoadLevel ("GamePlay3");
								}
								if (PlayerPrefs.GetInt ("SelectLevel") == 3) {
										Application.LoadLevel ("GamePlay4");
								}
								if (PlayerPrefs.GetInt ("SelectLevel") == 4) {
										Application.LoadLevel ("GamePlay5");
								}
								if (PlayerPrefs.GetInt ("SelectLevel") == 5) {
										Application.LoadLevel ("GamePlay6");
								}
								if (PlayerPrefs.GetInt ("SelectLevel") == 6) {
										Application.LoadLevel ("GamePlay7");
								}
								if (PlayerPrefs.GetInt ("SelectLevel") == 7) {
										Application.LoadLevel ("GamePlay8");
								}
								if (PlayerPrefs.GetInt ("SelectLevel") == 8) {
										Application.LoadLevel ("GamePlay9");
								}
						}
				}
				GUI.matrix = svMat;
				// restore matrix
		}
		void congratulationbtnsound() 
		{
			// Plays through this object's AudioSource, so one must be attached.
			audio.PlayOneShot (gobtn_Audio);
		}
}
