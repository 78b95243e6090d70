/*
 * Holds the menu's five Texts and writes numbers into them with thousands separators, so 15000
 * shows as 15,000 under an English culture. Instance is set in Awake, and PopupBottom.ClickBuy
 * updates the coins through it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuInfo : MonoBehaviour {
	
	public static MenuInfo	Instance;
	
	public Text		m_SuperHeroName;
	public Text		m_SuperHeroTopScore;
	public Text		m_Ranking;
	public Text		m_TopScore;
	public Text		m_Coin;
	
	void Awake(){
		Instance = this;
	}
	
	public void SetSuperHeroName(string strName){
		m_SuperHeroName.text = strName;
	}
	
	public void SetSuperHeroTopScore(int iScore){
		m_SuperHeroTopScore.text = string.Format("{0:N0}", iScore);
	}
	
	public void SetRanking(int iRank){
		m_Ranking.text = string.Format("{0:N0}", iRank);
	}
	
	public void SetTopScore(int iScore){
		m_TopScore.text = string.Format("{0:N0}", iScore);
	}
	
	public void SetCoin(int iCoin){
		m_Coin.text = string.Format("{0:N0}", iCoin);
	}
}
