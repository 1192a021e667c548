/*
 * Holds game-wide state as static fields shared by every script, such as level progress, score,
 * reward flags and ad settings. SaveData and LoadData move a fixed subset through PlayerPrefs,
 * while other fields such as CurrentLevel last only for the session.
 */
using UnityEngine;

public class StringValues : MonoBehaviour 
{
	public static int AppVersion=1;
	public static int Language=1;
	public static int LevelUnlocked = 1;
	public static int LevelPackUnlocked = 10;
	public static int CurrentLevelPack = 1;
	public static int LevelsInCurrentlevelPack = 10;
	public static string CurretLevelPackTitle = string.Empty;
	public static int Score;
	public static int Count;
	public static int CurrentLevel;
	public static string arrangement=string.Empty;
	public static string answer=string.Empty;
	public static int RemoveAds=0;
	// FB PART
	public static int FBShareDone=0;
	/// <summary>
	/// Like FBShareDone, 0 means the one-time social reward is unclaimed and 1 that it has been
	/// paid.
	/// </summary>
	public static int TwitterShareDone=0;
	public static int RateAppDone=0;
	public static bool Ready=true;
	public static bool SoundEnable=true;
	public static bool store_gameobject_initialized=false;
	public static bool test=false;
	public static int NoAds=0;
	public static int NoInter=0;
	
	//Share url
	public static string iosRateUsLink			= "https://itunes.apple.com/us/app/word-crust-brain-amazing-cross/id1068177568?ls=1&mt=8";
	
	public static string AndroidBannerId	= "YOUR_ANDROID_BANNER_AD_UNIT_ID";
	public static string IosBannerId		= "YOUR_IOS_BANNER_AD_UNIT_ID";
	
	public static string AndroidInterId		= "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	public static string IosInterId			= "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
	
	public static string AndroidVideoId		= "YOUR_ANDROID_VIDEO_AD_UNIT_ID";
	public static string IosVideoId			= "YOUR_IOS_VIDEO_AD_UNIT_ID";

	public static void setNoAdPrefs(int i)
	{
		RemoveAds=i;
		PlayerPrefs.SetInt("RemoveAds",RemoveAds);
		PlayerPrefs.Save();
	}
	public static void SaveData()
	{
		PlayerPrefs.SetInt("FBShareDone",FBShareDone);
		PlayerPrefs.SetInt("RateAppDone",RateAppDone);
		PlayerPrefs.SetInt("TwitterShareDone",TwitterShareDone);
		PlayerPrefs.SetInt("RemoveAds",RemoveAds);
		PlayerPrefs.SetInt("Score",Score);
		PlayerPrefs.SetInt("LevelUnlocked",LevelUnlocked);
		PlayerPrefs.SetInt("LevelPackUnlocked",LevelPackUnlocked);
		PlayerPrefs.Save();
	}
	public static void LoadData()
	{
		FBShareDone=PlayerPrefs.GetInt("FBShareDone",0);
		RateAppDone=PlayerPrefs.GetInt("RateAppDone",0);
		TwitterShareDone=PlayerPrefs.GetInt("TwitterShareDone",0);
		RemoveAds=PlayerPrefs.GetInt("RemoveAds",0);
		Score=PlayerPrefs.GetInt("Score",0);
		// Missing keys fall back to defaults; with no saved key, LevelPackUnlocked becomes 1,
		// replacing its initial 10.
		LevelUnlocked=PlayerPrefs.GetInt("LevelUnlocked",1);
		LevelPackUnlocked=PlayerPrefs.GetInt("LevelPackUnlocked",1);
	}
}
