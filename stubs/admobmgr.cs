// Stand-in for the ad service: no ad is shown. An interstitial is reported closed at once.
using UnityEngine;

public class admobmgr : MonoBehaviour {
	
	public static admobmgr	Instance;
	
	void Awake(){
		Instance = this;
	}
	
	public void RequestInterstitial(){
		Debug.Log("admob: interstitial requested, none shown");
		FindObjectOfType<myani>().EndAds();
	}
	
	public void BannerShow(bool bShow){
		Debug.Log("admob: banner " + (bShow ? "shown" : "hidden"));
	}
}
