/*
 * Spins a wheel under daily and time limits. zhuanzhuan reads the day's spin count from
 * PlayerPrefs, allows up to three spins a day with at least 120 seconds between them, and shows
 * fenzhong or mrzl for two seconds when a spin is refused. An allowed spin calls SDK.OnShowAd(6)
 * and stores the time and count. startChouJiang then puts the angle left to turn in _endAn and
 * raises start, and Update turns bg by speed degrees per frame until _endAn runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class zhuanpan : MonoBehaviour {

	public GameObject bg;
	public GameObject zhiZhen;
	public GameObject fenzhong;
	public GameObject mrzl;

	private int speed = 12;
	private Slider sliderMusic;
	private Slider sliderFx;

	private int result = 3;
	
	private Array values;
	private int currentLanguageIndex;
	private int currentItem;
	
	private GameObject slideToMove;
	private Camera activeCamera;
	
	private Vector3 mousePosition;
	private Vector3 mouseInitialPosition;
	private bool slidePressed;
	private bool firstPosition;
	private bool isSlide;
	private TextMesh fxText;
	private TextMesh pathText;
	private TextMesh backButtonText;
		
	private bool languageChanged;
	private bool eventsAdded;
	private int cjcs;
	private float offsetSlide = 0.4f;

	public GameObject rewardTipObj;

	// Use this for initialization
	
	private bool start;

	private int last;
	private bool isRunnig;
	public bool isShowing = false;
	private int _endAn;
	private int day;

	void Start () 
	{
		// cjcs resets to 3 when the stored shangcishijian day of month differs from today, or when
		// none is stored.
		day=System.DateTime.Now.Day;
		int storedDay=PlayerPrefs.GetInt("shangcishijian", -1);
		if(day!=storedDay){ cjcs=3;PlayerPrefs.SetInt("cjcs",cjcs);}
		else  { cjcs = PlayerPrefs.GetInt("cjcs", 0);}
		PlayerPrefs.Save();
	}

	private void AddEvents()
	{
		Debug.Log("..........AddEvents.");
		if (!eventsAdded){			
			Debug.Log(".........eventsAdded.AddEvents.");
			eventsAdded = true;
		}

	}		
	
	private void RemoveEvents(){
		eventsAdded = false;
	}
	
	
	void Update () {
		if (start) {
			// With speed 12, a 1440-degree spin takes 120 frames and a 1680-degree one takes 140;
			// the frame that reaches zero still turns bg, so the full angle is covered.
			_endAn -= speed;			
			if (_endAn <= 0) {
				isRunnig = false;
				start = false;
						
			}
			bg.transform.Rotate(new Vector3(0,0,-1) * speed,Space.Self);
		}
	}
	/* 摇奖方法 */
	public void zhuanzhuan()
	{
		int daynow = DateTime.Now.DayOfYear;
		// Defaulting to today means a first-ever call counts as the same day, with times starting
		// at 0.
		int storedDay = PlayerPrefs.GetInt("dayofyear", daynow);		
		int times=PlayerPrefs.GetInt("jinbiclicktime", 0);
		if (storedDay!=daynow) {
			times=0;		
		}
		DateTime now = DateTime.Now;
		string nowText = now.ToString("yyyy-MM-dd HH:mm:ss");
		if(times<3){
			
			string lastSpinText = PlayerPrefs.GetString("jinbi", nowText);
			DateTime lastSpin=DateTime.Parse(lastSpinText);
			TimeSpan sinceLastSpin = now.Subtract(lastSpin);

			Debug.Log("c=" + sinceLastSpin.TotalSeconds);
			// nowText equals lastSpinText only when no time is stored yet or the last spin was in
			// this same second.
			if(sinceLastSpin.TotalSeconds >= 120 || nowText.Equals(lastSpinText)){
				SDK.OnShowAd(6);
				PlayerPrefs.SetString("jinbi",nowText);
				PlayerPrefs.Save();
				times++;
				PlayerPrefs.SetInt("jinbiclicktime",times);
				// A call while a spin runs still counts and stores its time but starts no new
				// spin.
				if (!isRunnig)
				{
					startChouJiang();
				}
			}else{
				Debug.Log("2fengzhong");
				fenzhong.SetActive(true);
				Invoke("hiddenfz",2f);
			}
			PlayerPrefs.SetInt("dayofyear", daynow);
			PlayerPrefs.SetInt("jinbiclicktime",times);
		}else{
			PlayerPrefs.SetString("jinbi",nowText);
			PlayerPrefs.Save();
			Debug.Log("times dayu 3");
			mrzl.SetActive(true);
			Invoke("hinndmrzl",2f);
		}
		
	}
	public void hinndmrzl(){
		mrzl.SetActive(false);
	}
	public void hiddenfz(){
		fenzhong.SetActive(false);
	}

	void startChouJiang()
	{
		
		isRunnig = true;
		int num = UnityEngine.Random.Range(0,100);
		
		int fourTurns = 360 * 4;
		// With result 3, columnAngle is 240. The first spin is 1440+240-0=1680 degrees, and later
		// ones are 1440+240-240=1440, exactly four turns.
		int columnAngle = 360 - (result-1) * 60; //count = column
		// Subtracting last, the previous columnAngle, cancels the angle bg already holds, so each
		// spin stops at columnAngle plus whole turns.
		_endAn = fourTurns + columnAngle - last;
		
		last = columnAngle;
		start = true;
	}


	private void UpdateLabels(){
	}

	private void SetInitialSliderPosition(){
	}

	public void MovePage(string button){
	}
}
