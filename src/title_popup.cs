/*
 * Quit prompt: calling Show again while it is marked shown closes it. YES quits the application
 * and NO deactivates the object.
 */
using UnityEngine;

public class title_popup : MonoBehaviour {
	
	
	bool		m_bShow = false;
	// Use this for initialization
	void Start () {
		
	}
	
	
	public void Show(){
		if(m_bShow){
			ClickNO();
		}else{
			m_bShow = true;
		}
	}
	
	public void ClickNO(){
		m_bShow = false;
		gameObject.SetActive(false);
	}
	public void ClickYES(){
		Application.Quit();
	}
}
