/*
 * Runs the game's scripts under Engine and checks what they do: Play starts a scene from
 * space-separated declarations and feeds it event lines such as wait, click, key, touch, call,
 * set, move and show. The assertions then read Engine.Output, object activity, component state,
 * static fields and PlayerPrefs. Saw, When, Screen and Levels each search the printed output,
 * whose lines open with a bracketed time. Engine, PlayerPrefs, AndroidActivity.AdFlags and the
 * scripts' static fields are shared by every test, so parallel runs are turned off for the
 * assembly. A restart through Engine.Start begins new output, as the GuiController test shows by
 * seeing no showAd 2 after its second Play.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job of shared/JOBS.md, through the scripts as the Player joins them, then the rules they rest on.</summary>
public class JobTests
{
	static void Play(string scene, params string[] events)
	{
		// Each space-separated word is one declaration, so "Wheel=zhuanpan fenzhong.active=false"
		// gives two, and no declaration can hold a space.
		Engine.Start(typeof(SDK).Assembly, scene.Split(' '));
		Run(events);
	}

	static void Run(params string[] events)
	{
		foreach (string line in events)
		{
			Engine.Run(line);
		}
	}

	static GameObject Get(string name)
	{
		return Engine.Find(name);
	}

	/// <summary>
	/// Counts lines that contain the text anywhere, so a short text also counts longer matches:
	/// Saw("plays") counts every play of every animation.
	/// </summary>
	static int Saw(string text)
	{
		return Engine.Output.Count(line => line.Contains(text));
	}

	static float When(string text)
	{
		string line = Engine.Output.First(l => l.Contains(text));
		// Reads the text between the first character and the first ], so a line beginning [0.52]
		// gives 0.52; only the first matching line is used, and with no match First throws.
		return float.Parse(line.Substring(1, line.IndexOf(']') - 1), System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>The screen as last printed.</summary>
	static string Screen()
	{
		// The last line holding "] screen" opens the block; TakeWhile keeps it as index 0, then
		// the lines after it for as long as they carry the three-space indent after the time.
		int start = Engine.Output.FindLastIndex(line => line.Contains("] screen"));
		return string.Join("\n", Engine.Output.Skip(start).TakeWhile((line, i) => i == 0 || line.Contains("]   ")));
	}

	static string[] Levels()
	{
		// 6 is the length of "level ", so a line ending in "level GamePlay4" yields GamePlay4;
		// names come in output order, which is the order of loading.
		return Engine.Output.Where(line => line.Contains("] level ")).Select(line => line.Substring(line.IndexOf("level ") + 6)).ToArray();
	}

	[Fact]
	public void MainMenuPlaySwitchesToGameplay()
	{
		Play("Menu=mainmenu", "wait 2.9");
		Assert.Equal(1, Saw("showAd 1"));
		Assert.False(Get("zpbt1").activeSelf);
		Assert.True(Get("audience6").activeSelf);
		Assert.False(Get("cube").activeSelf || Get("camera2nd").activeSelf || Get("enablePlayer_script").activeSelf);
		Assert.Contains("texture logo at (30,30 500x118)\n", Screen());
		Assert.Contains("button play at (720,625 270x111)", Screen());
		Assert.True(Get("splash").GetComponent<UnityEngine.UI.Image>().enabled);
		// Between 2.9 and 3.1 s after the start, the splash image is switched off.
		Run("wait 0.2");
		Assert.False(Get("splash").GetComponent<UnityEngine.UI.Image>().enabled);
		// 800,650 lies inside the play button drawn over 720..990 across and 625..736 down, so the
		// click takes it.
		Run("click 800 650", "wait 0.1");
		Assert.Equal(1, Saw("showAd 3"));
		Assert.True(Get("cube").activeSelf && Get("camera2nd").activeSelf && Get("enablePlayer_script").activeSelf);
		Assert.False(Get("audience1").activeSelf);
		Assert.EndsWith("screen: nothing drawn", Screen());
	}

	[Fact]
	public void MainMenuSoundButtonMutesAndRedraws()
	{
		// 980,70 falls inside the sound button, which is drawn over 930..1030 by 35..115.
		Play("Menu=mainmenu", "wait 0.1", "click 980 70", "wait 0.1");
		Assert.True(Get("bgm").GetComponent<AudioSource>().mute);
		Assert.Contains("button off at (930,35 100x80)", Screen());
		Run("click 980 70", "wait 0.1", "click 100 680", "click 400 680");
		Assert.False(Get("bgm").GetComponent<AudioSource>().mute);
		Assert.Contains("button on at", Screen());
		Assert.Equal(2, Saw("sound buttonSound"));
	}

	[Fact]
	public void MainMenuWheelButtonAndCloseSwitchBack()
	{
		Play("Menu=mainmenu", "wait 0.1", "click 850 80");
		Assert.True(Get("zpcj").activeSelf && Get("cube").activeSelf && Get("enablePlayer_script").activeSelf);
		Assert.False(Get("audience2").activeSelf);
		Run("call Menu close", "wait 0.1");
		Assert.False(Get("zpcj").activeSelf || Get("cube").activeSelf);
		Assert.True(Get("audience2").activeSelf);
		Assert.Contains("button play", Screen());
		Run("call Menu cjjm", "wait 0.1");
		Assert.True(Get("zpcj").activeSelf);
		Assert.EndsWith("screen: nothing drawn", Screen());
	}

	[Fact]
	public void MainMenuOnAndroidUsesTheActivityAndBackQuits()
	{
		// Off Android, Escape leaves the game running; the restart below runs the same menu as
		// Android.
		Play("Menu=mainmenu", "key Escape");
		Assert.False(Engine.Ended);
		Engine.Start(typeof(SDK).Assembly, new[] { "Menu=mainmenu" }, android: true);
		// The flag goes in after Start, which empties AdFlags, as the bridge test at the end
		// shows. It also goes in before the first wait, so the menu's first frame can read it;
		// zpbt1, hidden off Android, is then shown.
		AndroidActivity.AdFlags.Add(6);
		Run("wait 0.1");
		Assert.True(Get("zpbt1").activeSelf);
		Assert.Equal(1, Saw("activity OnShowAd(1)"));
		Run("key Escape", "wait 1");
		Assert.True(Engine.Ended);
		Assert.Equal(1, Saw("activity QuiteGame"));
	}

	[Fact]
	public void MusicButtonSwapsIconsAndMutes()
	{
		Play("Music=music", "call Music play");
		Assert.True(Get("bgm").GetComponent<AudioSource>().mute);
		Assert.True(Get("off").activeSelf);
		Assert.False(Get("on").activeSelf);
		Run("call Music play");
		Assert.False(Get("bgm").GetComponent<AudioSource>().mute);
		Assert.True(Get("on").activeSelf);
		Assert.False(Get("off").activeSelf);
	}

	[Fact]
	public void PrizeWheelSpinsOnceThenWaitsTwoMinutes()
	{
		// fenzhong is declared inactive, so its showing later can only come from the script.
		Play("Wheel=zhuanpan fenzhong.active=false", "wait 0.1", "call Wheel zhuanzhuan", "wait 3");
		Assert.Equal(1, Saw("showAd 6"));
		Assert.Equal(120, Get("bg").transform.rotation.eulerAngles.z, 1);
		// Setting jinbi 10 s back keeps the next call inside the 120 s gap that the next test
		// clears with 121 s. The spin is refused: fenzhong shows for about 2 s, no new showAd 6
		// appears and the wheel stays at 120.
		PlayerPrefs.SetString("jinbi", DateTime.Now.AddSeconds(-10).ToString("yyyy-MM-dd HH:mm:ss"));
		Run("call Wheel zhuanzhuan", "wait 1.9");
		Assert.True(Get("fenzhong").activeSelf);
		Run("wait 0.2");
		Assert.False(Get("fenzhong").activeSelf);
		Assert.Equal(1, Saw("showAd 6"));
		Assert.Equal(120, Get("bg").transform.rotation.eulerAngles.z, 1);
	}

	[Fact]
	public void PrizeWheelKeepsItsDailyCountAndGap()
	{
		// Taken before Play, so at each use it is at least 121 s back, just past the 120 s gap,
		// and the next call may spin.
		string longAgo = DateTime.Now.AddSeconds(-121).ToString("yyyy-MM-dd HH:mm:ss");
		Play("Wheel=zhuanpan mrzl.active=false", "wait 0.1", "call Wheel zhuanzhuan", "wait 3");
		PlayerPrefs.SetString("jinbi", longAgo);
		// At 0.25 s the wheel is mid-spin at 300 degrees; 2.3 s later it rests at 120 again.
		Run("call Wheel zhuanzhuan", "wait 0.25");
		Assert.Equal(300, Get("bg").transform.rotation.eulerAngles.z, 1);
		Run("wait 2.3");
		Assert.Equal(120, Get("bg").transform.rotation.eulerAngles.z, 1);
		Assert.Equal(2, PlayerPrefs.GetInt("jinbiclicktime"));
		// With the day's count at 3 the spin is refused, where a count of 2 was let through: mrzl
		// shows for about 2 s and the ad count stays at 2.
		PlayerPrefs.SetInt("jinbiclicktime", 3);
		PlayerPrefs.SetString("jinbi", longAgo);
		Run("call Wheel zhuanzhuan", "wait 1.9");
		Assert.True(Get("mrzl").activeSelf);
		Run("wait 0.2");
		Assert.False(Get("mrzl").activeSelf);
		Assert.Equal(2, Saw("showAd 6"));
		// DayOfYear % 365 + 1 is always another day: 100 gives 101, 365 gives 1 and 366 gives 2.
		// The count therefore starts over, the spin goes ahead, a third ad shows and
		// jinbiclicktime becomes 1.
		PlayerPrefs.SetInt("dayofyear", DateTime.Now.DayOfYear % 365 + 1);
		PlayerPrefs.SetString("jinbi", longAgo);
		Run("call Wheel zhuanzhuan");
		Assert.Equal(3, Saw("showAd 6"));
		Assert.Equal(1, PlayerPrefs.GetInt("jinbiclicktime"));
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevelsAndLoadsThem()
	{
		Play("Levels=LevelSelection_Script");
		// Set after Play and before the first wait, so the script's first frame reads it. Level3
		// opens button index 2, and index 0 is open with no key set by the test. Index 1 stays
		// locked because Level2 is unset.
		PlayerPrefs.SetInt("Level3", 1);
		Run("wait 0.1");
		Assert.True(Get("UnLockedButton[0]").activeSelf && Get("UnLockedButton[2]").activeSelf);
		Assert.False(Get("LockedButton[0]").activeSelf || Get("LockedButton[2]").activeSelf);
		Assert.False(Get("UnLockedButton[1]").activeSelf || Get("UnLockedButton[7]").activeSelf);
		Assert.True(Get("LockedButton[1]").activeSelf);
		// Level_Selection3 stores 2 in SelectLevel, one less than its number, and loads GamePlay3;
		// Back then loads mainmenu, and each plays one button sound.
		Run("call Levels Level_Selection3", "wait 0.1", "call Levels Back", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectLevel"));
		Assert.Equal(new[] { "GamePlay3", "mainmenu" }, Levels());
		Assert.Equal(2, Saw("sound buttonSound"));
	}

	[Fact]
	public void LevelMenuButtonsLoadTheirScenes()
	{
		// Each click lands on one level button or on the back button, and the loaded names come
		// back in click order.
		Play("Menu=Levels_Selection", "click 150 250", "click 150 450", "click 450 450", "click 150 650", "click 750 650");
		Assert.Equal(new[] { "GamePlay", "GamePlay5", "GamePlay7", "GamePlay9", "mainmenu" }, Levels());
	}

	[Fact]
	public void PoliceMissionStartsWithGo()
	{
		Play("Mission=Mission_Selection AI=SmartAICar2_3 Mission.selectorArr=AI");
		Assert.False(Get("policecamera3").activeSelf);
		// The AI's SmartAICar2_3 stays disabled until the start dialog's button is clicked.
		Assert.False(Get("AI").GetComponent<SmartAICar2_3>().enabled);
		Assert.True(Get("Enemy1").activeSelf && Get("Enemy2").activeSelf);
		// Read with default 5, so 0 means the script wrote 0 rather than leaving the key unset.
		Assert.Equal(0, PlayerPrefs.GetInt("StartGame", 5));
		Run("wait 4.9");
		Assert.DoesNotContain("startdialouge", Screen());
		Run("wait 0.2");
		// The dialog appears between 4.9 and 5.1 s and spans 250..869 by 200..534, so the click at
		// 500,450 below lands on it.
		Assert.Contains("texture startdialouge at (250,200 619x334)", Screen());
		Assert.False(Get("Enemy1").activeSelf || Get("Enemy2").activeSelf);
		Run("click 500 450");
		Assert.Equal(1, Saw("showAd 4"));
		Assert.True(Get("policecamera3").activeSelf);
		Assert.False(Get("cube").activeSelf);
		Assert.True(Get("AI").GetComponent<SmartAICar2_3>().enabled);
		Assert.True(GUI_Controller.pausehide_btn && VehicleControl.hiderace_speedbtn && VehicleControl.scorehide_btn && ResetNew.resetbtn_hide);
		Assert.Equal(1, PlayerPrefs.GetInt("Resethose"));
	}

	[Fact]
	public void GuiControllerShowsTheTutorialOnFirstLaunchOnly()
	{
		// The tutorial xinshou shows from the start until between 2.9 and 3.1 s, and by then
		// isfirsttime is nonzero.
		Play("Gui=GUI_Controller", "wait 2.9");
		Assert.Equal(1, Saw("showAd 2"));
		Assert.True(Get("xinshou").activeSelf);
		Run("wait 0.2");
		Assert.False(Get("xinshou").activeSelf);
		Assert.NotEqual(0, PlayerPrefs.GetInt("isfirsttime"));
		Play("Gui=GUI_Controller");
		// Set between the restart and the first wait, so the script starts as on a later launch:
		// no tutorial and no showAd 2.
		PlayerPrefs.SetInt("isfirsttime", 2);
		Run("wait 0.1");
		Assert.False(Get("xinshou").activeSelf);
		Assert.Equal(0, Saw("showAd 2"));
	}

	[Fact]
	public void PauseStopsTimeAndOffersResumeRestartAndMenu()
	{
		// pausehide_btn is set by hand so the pause button is drawn; 950,150 hits it, time stops
		// and the pause panel is drawn.
		Play("Gui=GUI_Controller", "wait 0.1", "set GUI_Controller.pausehide_btn true", "click 950 150");
		Assert.Equal(1, Saw("showAd 5"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("texture pausedbg", Screen());
		Run("click 300 380", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(GUI_Controller.pausehide_btn && CounterTimer.Timerhide_btn);
		Assert.Contains("button pausebtn", Screen());
		Assert.DoesNotContain("pausedbg", Screen());
		// Pause again, restart at 500,380, allow the pause button once more, pause, and take the
		// button at 700,380. Both of these show the activity indicator, and the levels load as
		// start, then GamePlay1.
		Run("click 950 150", "click 500 380", "set GUI_Controller.pausehide_btn true", "click 950 150", "click 700 380");
		Assert.Equal(2, Saw("activity indicator shown"));
		Assert.Equal(new[] { "start", "GamePlay1" }, Levels());
	}

	[Fact]
	public void LevelTimerCountsDownToOneGameOver()
	{
		Play("Timer=CounterTimer Timer.level_Time=12");
		// resetbtnhide 1 lets the timer run, as the next test shows; the bar and count are then
		// checked about 1.1 s in.
		PlayerPrefs.SetInt("resetbtnhide", 1);
		Run("wait 0.1", "set CounterTimer.Timerhide_btn true", "wait 1");
		Assert.Contains("texture healthbar at (0,150 22x60)", Screen());
		Assert.Contains("label \"10\"", Screen());
		Assert.False(Get("Healthdow").activeSelf);
		Run("wait 1");
		Assert.True(Get("Healthdow").activeSelf);
		// By 13.1 s the 12 s have run out: Healthdow is hidden again and the level fails once.
		Run("wait 11");
		Assert.False(Get("Healthdow").activeSelf);
		Assert.Equal(1, Saw("log level failed"));
		Assert.True(GUI_Controller.gameover);
	}

	[Fact]
	public void LevelTimerStandsStillUnlessTheResetButtonIsAllowed()
	{
		// With resetbtnhide unset, 3 s pass on a 2 s timer and nothing fails. Once it is 1, the
		// failure comes within 2.1 s, so the still time was not counted.
		Play("Timer=CounterTimer Timer.level_Time=2", "wait 3");
		Assert.Equal(0, Saw("level failed"));
		PlayerPrefs.SetInt("resetbtnhide", 1);
		Run("wait 2.1");
		Assert.Equal(1, Saw("level failed"));
	}

	[Fact]
	public void RetryDialogOpensWhenTimeRunsOutAndRetryReloads()
	{
		// The click at 500,570 accepts the hospital dialog, and touching Gate with Player marks
		// the trigger as passed. Then 4 s on a 3 s timer run out and open the retry dialog.
		Play("Hosp=Hospital_Move Timer=CounterTimer Timer.level_Time=3 Gate=LeveL_Handlers", "wait 0.1", "click 500 570", "touch Gate Player", "wait 4");
		Assert.Contains("texture oops_bg at (200,100 692x604)", Screen());
		Assert.Equal(0, PlayerPrefs.GetInt("StartGame"));
		// 500,650 lies in oops_bg's 200..892 by 100..704 and takes the retry button, which plays
		// retrysound, sets StartGame back to 1 and loads start.
		Run("click 500 650", "wait 0.1");
		Assert.Equal(new[] { "start" }, Levels());
		Assert.Equal(1, Saw("sound retrysound"));
		Assert.Equal(1, PlayerPrefs.GetInt("StartGame"));
		Assert.DoesNotContain("oops_bg", Screen());
	}

	[Fact]
	public void RetryDialogNeedsThePlayerToHavePassedTheTrigger()
	{
		Play("Timer=CounterTimer Timer.level_Time=1 Gate=LeveL_Handlers");
		// Gate is never touched here, so the level fails without any retry dialog.
		PlayerPrefs.SetInt("resetbtnhide", 1);
		Run("wait 2");
		Assert.Equal(1, Saw("level failed"));
		Assert.Equal(0, Saw("oops_bg"));
	}

	[Fact]
	public void ArrivalAtThePlatformServesAndCompletesTheLevel()
	{
		// A touch by Enemy is ignored; only Player's touch serves.
		Play("Serve=Serve_Icecream Done=Congratulation", "wait 0.1", "touch Serve Enemy");
		Assert.False(Get("icecream").activeSelf || Serve_Icecream.buttonpressed);
		Run("touch Serve Player");
		Assert.True(Get("icecream").activeSelf && Serve_Icecream.buttonpressed);
		Assert.Equal(0, PlayerPrefs.GetInt("StartGame", 5));
		// The level-complete dialog appears between 3.9 and 4.1 s after the serve.
		Run("wait 3.9");
		Assert.DoesNotContain("dialogue_Congrate", Screen());
		Run("wait 0.2");
		Assert.Contains("texture dialogue_Congrate at (200,100 692x604)", Screen());
	}

	[Fact]
	public void LevelCompleteGoUnlocksAndLoadsTheNextLevel()
	{
		Play("Done=Congratulation");
		// SelectLevel 2 stands for GamePlay3, the level number being SelectLevel plus one; Go
		// raises it to 3, unlocks Level4 and loads GamePlay4.
		PlayerPrefs.SetInt("SelectLevel", 2);
		Run("wait 0.1", "set Congratulation.dialouge1 true", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("reachAtPlatform"));
		Run("click 500 650");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level4"));
		Assert.Equal(1, PlayerPrefs.GetInt("StartGame"));
		Assert.Equal(0, PlayerPrefs.GetInt("reachAtPlatform"));
		Assert.Equal(1, Saw("sound gobtn_Audio"));
		Assert.Equal(new[] { "GamePlay4" }, Levels());
	}

	[Fact]
	public void LevelCompleteGoStaysAtTheLastLevel()
	{
		Play("Done=Congratulation");
		// 8 stands for GamePlay9, the last level. Go keeps SelectLevel at 8, unlocks no Level10,
		// loads GamePlay9 again and closes the dialog.
		PlayerPrefs.SetInt("SelectLevel", 8);
		Run("wait 0.1", "set Congratulation.dialouge1 true", "click 500 650", "wait 0.1");
		Assert.Equal(8, PlayerPrefs.GetInt("SelectLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level10"));
		Assert.Equal(new[] { "GamePlay9" }, Levels());
		Assert.False(Congratulation.dialouge1);
	}

	[Fact]
	public void CustomerWalksToTheVanAndTakesTheIceCream()
	{
		// The bus, 10 units ahead on z, is within the 12.5 units the customer walks for; a second
		// after the serve, the customer has covered about 3 units.
		Play("Cust=customer_Move1 Cust.parent=Hand Cust.bus=Bus Bus.position=0,0,10 Done=Congratulation", "wait 0.1", "set Serve_Icecream.buttonpressed true", "wait 1");
		Assert.Equal(1, Saw("Cust plays ah_walking"));
		Assert.InRange(Get("Cust").transform.position.z, 2.8f, 3.1f);
		Run("wait 2");
		// By 3 s the customer stands idle: Ice_cream is hidden, the icecream object sits at local
		// zero under Hand and a new_kulfi copy is made.
		Assert.Equal(1, Saw("Cust plays ah_idle"));
		Assert.False(Get("Ice_cream").activeSelf);
		GameObject kulfi = Get("Cust").GetComponent<customer_Move1>().icecream;
		Assert.Equal("icecream", kulfi.name);
		Run("show");
		Assert.Equal(1, Saw("icecream active, at (0, 0, 0), turned (0, 0, 0), under Hand"));
		Assert.Equal(1, Saw("made new_kulfi(Clone)"));
		Run("wait 2");
		// The level-complete dialog comes about 2 s after the customer goes idle.
		Assert.Equal(2, When("dialogue_Congrate") - When("Cust plays ah_idle"), 1);
		Run("set Congratulation.enemyReturn true", "wait 0.1");
		Assert.Equal(0, Get("Cust").transform.position.z, 2);
		// The object's bool conversion is false once it is destroyed, so this checks that the
		// icecream was removed.
		Assert.False(kulfi);
	}

	[Fact]
	public void CustomerStaysBeyondTwelveAndAHalfUnits()
	{
		// At 13 units the bus is past 12.5, so the customer neither moves nor plays any animation.
		Play("Cust=customer_Move1 Cust.bus=Bus Bus.position=0,0,13", "wait 0.1", "set Serve_Icecream.buttonpressed true", "wait 1");
		Assert.Equal(0, Saw("plays"));
		Assert.Equal(0, Get("Cust").transform.position.z);
	}

	[Fact]
	public void DeliveryShowsEffectsAndRemovesCustomers()
	{
		// Touching point3 shows only its own effect, partcal_happy3, together with the delivered
		// text.
		Play("Fx=Partical_effect C1.tag=Customer C2.tag=Customer", "wait 0.1", "touch Fx point3");
		Assert.True(Get("partcal_happy3").activeSelf && Get("txt_iceCreamDeliverd").activeSelf);
		Assert.False(Get("partcal_happy2").activeSelf);
		Run("wait 1.05");
		Assert.False(Get("partcal_happy3").activeSelf || Get("txt_iceCreamDeliverd").activeSelf);
		// Both objects tagged Customer are still there at 1.15 s and gone by 2.15 s.
		Assert.NotNull(Get("C1"));
		Run("wait 1");
		Assert.Null(Get("C1"));
		Assert.Null(Get("C2"));
	}

	[Fact]
	public void DeliveryAtPointEightShowsItsTextThirtySeconds()
	{
		// For point8 the effect and text last 30 s instead of about 1 s.
		Play("Fx=Partical_effect", "wait 0.1", "touch Fx point8", "wait 29.9");
		Assert.True(Get("partcal_happy8").activeSelf && Get("txt_iceCreamDeliverd").activeSelf);
		Run("wait 0.2");
		Assert.False(Get("partcal_happy8").activeSelf || Get("txt_iceCreamDeliverd").activeSelf);
	}

	[Fact]
	public void HiddenPickupComesBackAfterTwentyFiveSeconds()
	{
		// point3 returns between 24.9 and 25.1 s after it is hidden; the second round, timed from
		// its own hide, gives the same.
		Play("Spawn=respawnCollider", "wait 0.1", "set point3.active false", "wait 24.9");
		Assert.False(Get("point3").activeSelf);
		Run("wait 0.2");
		Assert.True(Get("point3").activeSelf);
		Run("wait 1", "set point3.active false", "wait 24.8");
		Assert.False(Get("point3").activeSelf);
		Run("wait 0.3");
		Assert.True(Get("point3").activeSelf);
	}

	[Fact]
	public void AmbulanceLevelStartsFromTheHospitalDialog()
	{
		Play("Hosp=Hospital_Move Timer=CounterTimer Timer.level_Time=30", "wait 1");
		Assert.Contains("texture hospital_dialogue at (130,90 768x642)", Screen());
		Assert.False(Get("Ambulance").activeSelf);
		// While the dialog is open the timer holds the full 30 s; one second after the click it
		// reads 29.
		Assert.Equal(30, CounterTimer.timeSinceStart);
		// 500,570 lies inside the dialog's 130..898 by 90..732. The click shows Ambulance, brings
		// back the driving buttons, sets StartGame to 1 and starts the count.
		Run("click 500 570", "wait 1");
		Assert.True(Get("Ambulance").activeSelf);
		Assert.True(Player_Car.hiderace_speedbtn && Player_Car.scorehide_btn && GUI_Controller.pausehide_btn);
		Assert.Equal(1, PlayerPrefs.GetInt("StartGame"));
		Assert.Equal(1, Saw("sound buttonSound"));
		Assert.Contains("label \"29\"", Screen());
		Assert.DoesNotContain("hospital_dialogue", Screen());
	}

	[Fact]
	public void AccidentSiteHidesButtonsOnceAndOpensThePatientDialog()
	{
		Play("Site=Patients_dis Dialog=Pateient_Move_Dialog", "wait 0.1", "set GUI_Controller.pausehide_btn true", "touch Site Player");
		// The first touch switches the site's collider off, so a second touch changes nothing: the
		// resetbtnhide set to 1 below stays 1, though the first touch wrote 0.
		Assert.False(Get("Site").collider.enabled);
		Assert.False(GUI_Controller.pausehide_btn || Player_Car.hiderace_speedbtn);
		Assert.Equal(0, PlayerPrefs.GetInt("resetbtnhide", 5));
		// The patient dialog appears between 2.9 and 3.1 s after the touch.
		Run("wait 2.9");
		Assert.DoesNotContain("Patient_dialogue", Screen());
		Run("wait 0.2");
		Assert.Contains("texture Patient_dialogue at (130,90 768x642)", Screen());
		PlayerPrefs.SetInt("resetbtnhide", 1);
		Run("touch Site Player");
		Assert.Equal(1, PlayerPrefs.GetInt("resetbtnhide"));
	}

	[Fact]
	public void PatientDialogButtonBringsTheButtonsBack()
	{
		// Driver1 is shown by hand so the click can be seen hiding it; 500,570 lies inside the
		// dialog's drawn area.
		Play("Dialog=Pateient_Move_Dialog", "wait 0.1", "set Pateient_Move_Dialog.patientdialouge true", "set Driver1.active true", "click 500 570");
		Assert.False(Get("Driver1").activeSelf);
		Assert.True(Player_Car.hiderace_speedbtn && Player_Car.scorehide_btn && GUI_Controller.pausehide_btn && CounterTimer.Timerhide_btn);
		Assert.Equal(1, PlayerPrefs.GetInt("resetbtnhide"));
		Assert.Equal(1, Saw("sound buttonSound"));
		Assert.False(Pateient_Move_Dialog.patientdialouge);
	}

	[Fact]
	public void ResetButtonTurnsARolledCarTowardUpright()
	{
		// A car rolled 90 degrees about z, with the button allowed, gets the reset button over
		// 900..1028 by 350..478. The click at 950,400 turns it 1 to 5 degrees back, to between 85
		// and 89.
		Play("Car=ResetNew Car.player=Car Car.rotation=0,0,90", "wait 0.1", "set ResetNew.resetbtn_hide true", "wait 0.1");
		Assert.Contains("button resetbtn at (900,350 128x128)", Screen());
		Run("click 950 400");
		Assert.InRange(Get("Car").transform.rotation.eulerAngles.z, 85, 89);
		Assert.Equal(1, Saw("log change position"));
	}

	[Fact]
	public void ResetButtonIsNotOfferedForAnUprightCarOrUntilAllowed()
	{
		// No button appears for an upright car, for one at 180 degrees when not allowed, or for a
		// tilt of -10 even when allowed.
		Play("Car=ResetNew Car.player=Car", "wait 0.1", "set ResetNew.resetbtn_hide true", "wait 0.1");
		Assert.DoesNotContain("resetbtn", Screen());
		Play("Car=ResetNew Car.player=Car Car.rotation=0,0,180", "wait 0.1");
		Assert.DoesNotContain("resetbtn", Screen());
		Play("Car=ResetNew Car.player=Car Car.rotation=0,0,-10", "wait 0.1", "set ResetNew.resetbtn_hide true", "wait 0.1");
		Assert.DoesNotContain("resetbtn", Screen());
	}

	[Fact]
	public void TestUxmanFlipsAndItsResetButtonLogs()
	{
		// The script sets z to 180 at start and keeps the other angles, so a start of (0,90,0)
		// becomes (0,90,180); its button at 950,400 logs the same line as ResetNew's.
		Play("Ux=test_uxman", "wait 0.1");
		Assert.Equal(180, Get("Ux").transform.rotation.eulerAngles.z, 1);
		Run("click 950 400");
		Assert.Equal(1, Saw("log change position"));
		Play("Ux=test_uxman Ux.rotation=0,90,0", "wait 0.1");
		Assert.Equal("(0, 90, 180)", Get("Ux").transform.rotation.eulerAngles.ToString());
	}

	[Fact]
	public void PoliceLightsFlashRedThenBlueWhileSwitchedOn()
	{
		// H switches on: red first, both lights dark at 0.05 s, blue at 0.2 s; pressing H again
		// turns off both lights and the AudioSource.
		Play("Police=PoliceLights Police.RedLights=Red Police.BlueLights=Blue", "wait 0.1", "key H");
		Light red = Get("Red").GetComponent<Light>(), blue = Get("Blue").GetComponent<Light>();
		Assert.True(red.enabled && Get("Police").GetComponent<AudioSource>().enabled);
		Assert.False(blue.enabled);
		Run("wait 0.05");
		Assert.False(red.enabled || blue.enabled);
		Run("wait 0.15");
		Assert.True(blue.enabled);
		Assert.False(red.enabled);
		Run("key H");
		Assert.False(red.enabled || blue.enabled || Get("Police").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void SpeedometerShowsSpeedGearAndNeedle()
	{
		// Moving forward shows gear 1 in green with the needle turned 64 degrees; the next move
		// shows R in red, and a second later N with the needle at -125.
		Play("Car=VehicleControl+VehicleGUI", "wait 0.1", "move Car 0 0 10.5 1", "wait 0.5");
		Assert.Contains("label \"37\"", Screen());
		Assert.Contains("label \"1\" at (939,693 250x250) green", Screen());
		Assert.Contains("texture arrow at", Screen());
		Assert.Contains("turned 64", Screen());
		Run("move Car 0 0 0 1", "wait 0.5");
		Assert.Contains("label \"R\" at (939,693 250x250) red", Screen());
		Run("wait 1");
		Assert.Contains("label \"N\"", Screen());
		Assert.Contains("turned -125", Screen());
		// The last two arguments give a 2048 by 1536 screen, and the meter and its KM/H label are
		// then checked at that size.
		Engine.Start(typeof(SDK).Assembly, new[] { "Car=VehicleControl+VehicleGUI" }, 2048, 1536);
		Run("move Car 0 0 20 1", "wait 1.2");
		Assert.Contains("texture tachoMeter at (1560,1048 500x500)", Screen());
		Assert.Contains("label \"KM/H\" at (1768,1316 200x60)", Screen());
	}

	[Fact]
	public void EnemyGunFiresEveryCurrentFireSeconds()
	{
		// With currentFire 1 the first bullet comes at about 0.52 s and then one each second, near
		// 1.52 and 2.52, which makes three by 2.6 s.
		Play("Gun=Enemy_BuletInstantiat Gun.currentFire=1 Gun.ebullet=Bullet prefab:Bullet=NewBehaviourScript", "wait 2.6");
		Assert.Equal(3, Saw("made Bullet(Clone)"));
		Assert.Equal(0.52f, When("made Bullet"), 2);
	}

	[Fact]
	public void EnemyShootsWhileItsGunAnimationPlays()
	{
		// No shot comes while no animation plays; once ah_gunplay plays, three bullets come within
		// 1.6 s.
		Play("Enemy=enemy_bullet Enemy.mytransform=Enemy Enemy.ebullet=Bullet prefab:Bullet=NewBehaviourScript", "wait 1");
		Assert.Equal(0, Saw("made Bullet"));
		Run("set Enemy.animation ah_gunplay", "wait 1.6");
		Assert.Equal(3, Saw("made Bullet(Clone)"));
	}

	[Fact]
	public void BulletIsGoneHalfASecondLater()
	{
		// The bullet is destroyed between 0.45 and 0.55 s.
		Play("Bullet=Destroy_Bullet", "wait 0.45");
		Assert.NotNull(Get("Bullet"));
		Run("wait 0.1");
		Assert.Null(Get("Bullet"));
	}

	[Fact]
	public void SwarmTurnsAtItsSpeed()
	{
		Play("Swarm=SwarmCenter Swarm.speed=90", "wait 0.1");
		float start = Get("Swarm").transform.rotation.eulerAngles.y;
		Run("wait 1");
		// Adding 360 before % 360 wraps the difference: a start of 300 and an end of 30 give (30 -
		// 300 + 360) % 360 = 90, that is 90 degrees in one second.
		Assert.Equal(90, (Get("Swarm").transform.rotation.eulerAngles.y - start + 360) % 360, 1);
	}

	[Fact]
	public void ImageEffectsRenderThroughTheirMaterials()
	{
		Play("Sepia=SepiaToneEffect Twirl=TwirlEffect Vortex=VortexEffect Vortex.angle=30", "wait 0.1");
		Assert.Contains("effect SepiaToneEffect, frame to screen", Screen());
		Assert.Contains("effect TwirlEffect _Angle=50 _Center=(0.5, 0.5) _Radius=(0.3, 0.3), frame to screen", Screen());
		Assert.Contains("effect VortexEffect _Angle=30 _Center=(0.5, 0.5) _Radius=(0.4, 0.4), frame to screen", Screen());
	}

	[Fact]
	public void AndroidBridgeReachesTheActivityOnlyOnAndroid()
	{
		// Off Android the bridge calls nothing: GetAdFlag gives false even with flag 2 set,
		// QuiteGame leaves the game running and no activity line is printed.
		Play("Sdk=SDK");
		AndroidActivity.AdFlags.Add(2);
		SDK.OnShowAd(4);
		SDK.QuiteGame();
		Assert.False(SDK.GetAdFlag(2) || Engine.Ended);
		Assert.Equal(0, Saw("activity"));
		Engine.Start(typeof(SDK).Assembly, new[] { "Sdk=SDK" }, android: true);
		// Start emptied AdFlags, so the flag reads false until it is added again.
		Assert.False(SDK.GetAdFlag(2));
		AndroidActivity.AdFlags.Add(2);
		Assert.True(SDK.GetAdFlag(2));
		Assert.Equal(1, Saw("activity GetAdFlag(2): true"));
		SDK.OnShowAd(4);
		// OnShowToast is reached through a script call event rather than called directly.
		Run("call Sdk OnShowToast");
		Assert.Equal(1, Saw("activity OnShowAd(4)"));
		Assert.Equal(1, Saw("activity OnShowToast"));
		SDK.QuiteGame();
		Assert.True(Engine.Ended);
	}
}
