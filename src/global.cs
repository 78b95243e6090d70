/*
 * Each Save method writes one field back under the key it was read from, so a change is not in
 * PlayerPrefs until its Save method runs.
 */
using UnityEngine;

/// <summary>
/// The game's state across scene loads. Saved values are read back from PlayerPrefs on first use.
/// </summary>
public static class global {
	
	public static GAMEMODE	iMode				= GAMEMODE.MENU;
	/// <summary>
	/// bTutorial is an int, and it is 1 when no "tutorial" key exists.
	/// </summary>
	public static int		bTutorial			= PlayerPrefs.GetInt("tutorial", 1);
	/// <summary>
	/// These three have no key and start empty or at 0 on each run.
	/// </summary>
	public static string	strSuperHeroName	= "";
	public static int		iSuperHeroTopScore	= 0;
	public static int		iMyRank				= 0;
	public static int		iTopScore			= PlayerPrefs.GetInt("top_score", 0);
	public static int		iMyCoin				= PlayerPrefs.GetInt("my_coin", 0);
	public static int		iAds				= PlayerPrefs.GetInt("ads", 1);
	public static int		iPurchased			= PlayerPrefs.GetInt("purchased", 0);
	/// <summary>
	/// iMusic is not saved and starts at 1.
	/// </summary>
	public static int		iMusic				= 1;
	
	public static void SaveTutorial(){
		PlayerPrefs.SetInt("tutorial", bTutorial);
	}
	
	public static void SaveScore(){
		PlayerPrefs.SetInt("top_score", iTopScore);
	}
	
	public static void SaveMyCoin(){
		PlayerPrefs.SetInt("my_coin", iMyCoin);
	}
	
	public static void SaveAds(){
		PlayerPrefs.SetInt("ads", iAds);
	}
	
	public static void SavePurchased(){
		PlayerPrefs.SetInt("purchased", iPurchased);
	}
}
