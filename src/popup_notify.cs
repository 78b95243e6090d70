/*
 * Fills the notice text in Korean or English, chosen by the device's system language. The
 * failed-purchase notice also plays the "fail" sound through game_sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class popup_notify : MonoBehaviour {
	
	public Text	m_txt;
	
	public void FailBuy(){
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			m_txt.text = string.Format("{0}", "코인이 부족합니다.");
		}else{
			m_txt.text = string.Format("{0}", "Not enough coin.");
		}
		game_sound.Instance.PlaySnd("fail");
	}
	
	public void	InappSuccess(){
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			m_txt.text = string.Format("구매 성공!");
		}else{
			m_txt.text = string.Format("Success Purchased!");
		}
		
	}
}
