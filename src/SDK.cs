/*
 * Static bridge from the game to methods on the Android activity. Each public call first refreshes
 * the cached activity through GetSdk, then invokes a named Java method, logging and swallowing any
 * exception. On any other platform the calls do nothing, and GetAdFlag returns false.
 */
using System;
using UnityEngine;

public class SDK : MonoBehaviour
{
	private static AndroidJavaClass unityClass;

	private static AndroidJavaObject currActivity;

	public static bool IsPause;

	public static SDK sdk = null;

	/// <summary>
	/// The ads the game asks for by number; starting to play falls between play (3) and pause (5).
	/// </summary>
	public enum AdSelect
	{
		ON_START_PLAYING = 4
	}

	public static void QuiteGame()
	{
		SDK.GetSdk();
		if (Application.platform == RuntimePlatform.Android)
		{
			try
			{
				// CallStatic on the activity object invokes a static Java method of the activity's
				// class.
				SDK.currActivity.CallStatic("QuiteGame");
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
			}
		}
	}

	public static void OnShowAd(int i)
	{
		SDK.GetSdk();
		Debug.Log("dbg----------showAd " + i);
		if (Application.platform == RuntimePlatform.Android)
		{
			try
			{
				SDK.currActivity.CallStatic("OnShowAd", i);
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
			}
		}
	}

	public static void OnShowToast()
	{
		SDK.GetSdk();
		Debug.Log("dbg----------showAd ");
		if (Application.platform == RuntimePlatform.Android)
		{
			try
			{
				SDK.currActivity.CallStatic("OnShowToast");
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
			}
		}
	}

	public static void GetSdk()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			try
			{
				SDK.unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				// The activity is reread on each call rather than once, so later calls use
				// whichever activity is current.
				SDK.currActivity = SDK.unityClass.GetStatic<AndroidJavaObject>("currentActivity");
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
			}
		}
	}

	public static bool GetAdFlag(int i)
	{
		SDK.GetSdk();
		Debug.Log("dbg----------GetAdFlag " + i);
		if (Application.platform == RuntimePlatform.Android)
		{
			try
			{
				// If the Java call throws, control falls through to return false, so callers see a
				// failure the same as no ad.
				return SDK.currActivity.CallStatic<bool>("GetAdFlag", i);
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
			}
		}
		return false;
	}
}
