/*
 * Result screen. ShowResult fills the score and coin texts at once, then starts CoinAni. After a
 * short pause, CoinAni counts the bonus coins over into the player's coin total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class result : MonoBehaviour {
	
	public		Text	m_Coin;
	public		Text	m_myCoin;
	public		Text	m_Score;
	public		Text	m_Top;
	private		AudioSource	m_audio;
	
	
	
	// Use this for initialization
	void Start () {
		m_audio = GetComponent<AudioSource>();
	}
	
	public void ShowResult(int iCoin, int iMyCoin, int iScore, int iTopScore){
		m_Top.text = string.Format("{0:N0}", iTopScore);
		m_Score.text = string.Format("{0:N0}", iScore);
		SetBonusCoin(iCoin);
		SetCoin(iMyCoin);
		StartCoroutine(CoinAni(iCoin, iMyCoin));
	}
	
	IEnumerator CoinAni(int iCoin, int iMyCoin){
		
		yield return new WaitForSeconds(1.2f);
		
		// The count-up sound plays only when music is enabled, but Stop is called in every case
		// once the loop ends.
		if(global.iMusic == 1)
			m_audio.Play();
		
		float	fMyCoin = iMyCoin;
		float	fBonusCoin = iCoin;
		float	fPer = 0;
		float	fLimitTime = 1f;
		float	fTimeCur = 0.0f;
		float	fValue = 0.0f;
		
		while(fBonusCoin > 0f){
			fTimeCur		+= Time.deltaTime;
			// This is the elapsed fraction of fLimitTime, clamped to 0..1, and the tiny floor
			// prevents a division by zero. At 60 fps the first frame gives about 0.0167, which
			// moves about 1.67 of a 100-coin bonus. Each later frame moves a larger share of what
			// is left, and once one second has passed the fraction is 1 and all of it moves.
			fPer		= Mathf.Max(0f, Mathf.Min(1f, fTimeCur / Mathf.Max(fLimitTime, 1.1920929e-07f)));
			fValue = fBonusCoin * fPer;
			fBonusCoin -= fValue;
			fMyCoin += fValue;
			// A remainder below one ends the loop, so no fractional tail is ever shown.
			if(fBonusCoin >= 1){
				SetCoin((int)fMyCoin);
				SetBonusCoin((int)fBonusCoin);
			}else{
				break;
			}
			yield return null;
		}
		m_audio.Stop();
		// The final total is read from global.iMyCoin rather than from the animated sum, so it
		// shows whatever that global currently holds.
		SetCoin(global.iMyCoin);
		SetBonusCoin(0);
	}
	
	private void SetCoin(int iValue){
		m_myCoin.text = string.Format("{0:N0}", iValue);
	}
	
	private void SetBonusCoin(int iValue){
		m_Coin.text = string.Format("{0:N0}", iValue);
	}

}
