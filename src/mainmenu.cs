/*
 * Runs the title screen: Start shows the six audience objects, hides cube, camera2nd and
 * enablePlayer_script, sets the static menuGui_Hide to true and removes the splash image after
 * three seconds. OnGUI draws the logo and buttons only while menuGui_Hide is true, on a 1024x768
 * layout stretched to the screen. The play and zpbt buttons and the public cjjm set menuGui_Hide
 * to false and swap the audience objects for the game objects, while close swaps them back and
 * restores the menu. The mute button flips isMute and mutes bgm to match.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{
	
	public GameObject audience1;
	public GameObject audience2;
	public GameObject audience3;
	public GameObject audience4;
	public GameObject audience5;
	public GameObject audience6;
	public float originalWidth = 1024f;
	public float originalHeight = 768f;
	public Texture logo;
	public Vector3 scale ;
	
	public bool isMute = false;	
	public GUIStyle play ;
	private bool test = true ;

	public GUIStyle zpbt;
	public GUIStyle on;
	public GUIStyle off;
	public GUIStyle more;
	public GUIStyle share;
		
	public AudioClip buttonSound;	
	public GameObject enablePlayer_script;
	public static bool menuGui_Hide;
	
	public GameObject camera2nd;	
	public GameObject zpcj;
	public GameObject zpbt1;
	public GameObject cube;
	public Transform cameramove;
	public Image splash;
	public AudioSource bgm;
	
	IEnumerator Start ()
	{	
		// The result of SDK.GetAdFlag(6) alone decides whether zpbt1 appears on the menu.
		if(SDK.GetAdFlag(6))
		{
			zpbt1.SetActive(true);
		}
		else
		{
			zpbt1.SetActive(false);
		}
		
		SDK.OnShowAd(1); //在游戏退回主界面的时候，显示全屏广告
		audience1.SetActive(true);		
		audience2.SetActive(true);
		audience3.SetActive(true);
		audience4.SetActive(true);
		audience5.SetActive(true);
		audience6.SetActive(true);
		test = true;
		cube.SetActive(false);		
		camera2nd.SetActive(false);
		mainmenu.menuGui_Hide = true;
		enablePlayer_script.SetActive(false);
		Debug.Log("charbootst call");
		// Set before the wait because WaitForSeconds counts scaled time, so a timeScale left at 0
		// would keep the splash up and never reach hideSplash.
		Time.timeScale=1;
		yield return new WaitForSeconds (3);
		hideSplash();
	}
	
	void hideSplash()
	{
		splash.enabled = false;
	}

	void changetestvale1()
	{ 		
		test = false;		
	}
	

	void changetestvale2()
	{ 		
		test = true;		
	}	

	void Update()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			SDK.QuiteGame();
		}
	}

	void OnGUI()
	{
		// Example: on a 2048x1536 screen scale is (2,2), so the play button laid out at
		// (720,625,270,111) covers 1440,1250 with size 540x222.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; 
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);		
		
		if(menuGui_Hide==true)     
		{
			GUI.DrawTexture(new Rect(30f, 30f, 500f, 118f), logo);

					
			// Unlike the zpbt button, play hides zpbt1 and turns on camera2nd rather than zpcj.
			if (GUI.Button(new Rect(720,625,270,111), string.Empty, play))
			{
				zpbt1.SetActive(false);
				SDK.OnShowAd(3);//点击游戏的话要显示全屏广告
				mainmenu.menuGui_Hide = false;
				cube.SetActive(true);			
				camera2nd.SetActive(true);
				enablePlayer_script.SetActive(true);
				audience1.SetActive(false);
				audience2.SetActive(false);
				audience3.SetActive(false);
				audience4.SetActive(false);
				audience5.SetActive(false);
				audience6.SetActive(false);
			}	

			
			if (GUI.Button(new Rect(820, 35, 80, 100), string.Empty, zpbt))
			{
				mainmenu.menuGui_Hide = false;
				cube.SetActive(true);
				zpcj.SetActive(true);	
				enablePlayer_script.SetActive(true);
				audience1.SetActive(false);
				audience2.SetActive(false);
				audience3.SetActive(false);
				audience4.SetActive(false);
				audience5.SetActive(false);
				audience6.SetActive(false);
			}		
			
			// Both branches draw one button at the same rect; isMute only picks the off or on
			// style.
			if (isMute)
			{
				if (GUI.Button(new Rect(930, 35, 100, 80), string.Empty, off))
				{
					mute();
				}
			}
			else
			{
				if (GUI.Button(new Rect(930, 35, 100, 80), string.Empty, on))
				{
					mute();
				}
			}
			
			if(GUI.Button(new Rect(50, 645, 285, 84), string.Empty, more))
			{
				menubtnsound();
				
			}

			if(GUI.Button(new Rect(390, 645, 285, 84), string.Empty,share))
			{
				menubtnsound();
			}
			GUI.matrix = svMat;
		}					
	}
	
	/// <summary>
	/// The next OnGUI pass draws the other style, since it reads the flipped isMute.
	/// </summary>
	void mute()
	{
		Debug.Log("muteeeeeee"); 
		isMute = !isMute;
		bgm.mute = isMute;
	}

	public void cjjm()
	{
		mainmenu.menuGui_Hide = false;
		cube.SetActive(true);
		zpcj.SetActive(true);	
		enablePlayer_script.SetActive(true);
		audience1.SetActive(false);
		audience2.SetActive(false);
		audience3.SetActive(false);
		audience4.SetActive(false);
		audience5.SetActive(false);
		audience6.SetActive(false);
	}

	/// <summary>
	/// Reverses cjjm and the zpbt button, setting menuGui_Hide true so OnGUI draws the menu again.
	/// </summary>
	public void close()
	{
		mainmenu.menuGui_Hide = true;
		cube.SetActive(false);
		zpcj.SetActive(false);	
		enablePlayer_script.SetActive(false);
		audience1.SetActive(true);
		audience2.SetActive(true);
		audience3.SetActive(true);
		audience4.SetActive(true);
		audience5.SetActive(true);
		audience6.SetActive(true);
	}

	void menubtnsound()
	{
		audio.PlayOneShot(buttonSound);
	}
}
