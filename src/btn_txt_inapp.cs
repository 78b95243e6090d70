/*
 * Copies inapp.Instance's price string into the in-app button's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_txt_inapp : MonoBehaviour {
	
	public Text		m_txt;
	
	public void SetPriceBtn(){
		m_txt.text = inapp.Instance.m_strPrice;
	}
}
