using UnityEngine;

public class Title : MonoBehaviour {
	
	public GameObject	m_logo;
	
	/// <summary>
	/// 0 shows the title on the menu, 1 takes it away for play.
	/// </summary>
	public void TitleAni(int iType){
		m_logo.SetActive(iType == 0);
	}
}
