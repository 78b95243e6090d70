using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This run's score, shown on the score Text it sits on. It lives on the scene's object, so every scene load
/// starts again at 0.
/// </summary>
public class ScoreMgr : MonoBehaviour {
	
	static ScoreMgr		Instance;
	int					m_iScore = 0;
	
	void Awake(){
		Instance = this;
		GetComponent<Text>().text = "0";
	}
	
	public static void AddScore(int iScore){
		Instance.m_iScore += iScore;
		Instance.GetComponent<Text>().text = string.Format("{0:N0}", Instance.m_iScore);
	}
	
	public static int GetScore(){
		return Instance.m_iScore;
	}
}
