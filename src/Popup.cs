using UnityEngine;

public class Popup : MonoBehaviour {
	
	public GameObject		m_pause;
	public title_popup		m_exit;
	
	public void ShowPause(bool bShow){
		m_pause.SetActive(bShow);
	}
	
	/// <summary>
	/// Shows the exit prompt, whose Show toggles it, and returns whether it is shown now: a second call closes
	/// it.
	/// </summary>
	public bool ShowExit(bool bShow){
		m_exit.gameObject.SetActive(bShow);
		m_exit.Show();
		return m_exit.gameObject.activeSelf;
	}
}
