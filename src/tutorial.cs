/*
 * Hold-to-charge tutorial. TutorialMgr gives null-safe static access to the single registered
 * tutorial. StartTutorial shows it and moves it down, and compleCallback then arms input. While
 * global.bTutorial is nonzero, pressing triggers the punch animation and drains the energy slider.
 * Holding for two seconds runs TutorialTouchEnd, and the release after that sets global.bTutorial
 * to 0 and calls myani.EndTutorial. Whenever nothing is held, the slider refills.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// When no tutorial has registered, both calls do nothing.
/// </summary>
public static class TutorialMgr {
	
	public static	tutorial Instance;
	
	public static void StartTutorial(){
		if(Instance != null)
			Instance.StartTutorial();
	}
	
	public static void StopTutorial(){
		if(Instance != null)
			Instance.StopTutorial();
	}
}


public class tutorial : MyAction {
	
	private bool	m_bEnd = false;
	private	bool	m_bReady = false;
	
	public  GameObject m_tutorial;
	public	GameObject	m_hold_txt;
	public	GameObject	m_end_txt;
	public	Animator	m_ani;
	
	public	GameObject		m_tutoLand;
	
	public	Slider			m_slider;
	
	bool	m_bHeading;
	
	float	m_fReduceEnergyTime = 0.2f;
	float	m_fFillEnergyTime = 0.5f;
	
	// Use this for initialization
	void Awake () {
		// The object starts hidden, and registering here lets TutorialMgr reach it even while it
		// is inactive.
		gameObject.SetActive(false);
		TutorialMgr.Instance = this;
	}
	
	void OnDestroy(){
		TutorialMgr.Instance = null;
	}
	
	public void StopTutorial(){
		
		// StopAllCoroutines cancels a pending TouchEnd, so a stopped tutorial cannot show the end
		// text later.
		StopAllCoroutines();
		m_tutorial.SetActive(false);
		gameObject.SetActive(false);
		m_tutoLand.SetActive(false);
		m_ani.SetBool("end", true);
		m_ani.ResetTrigger("punch");
		
	}
	public void StartTutorial(){
		m_bEnd = false;
		// Both flags are reset so a restarted tutorial ignores presses until the intro move
		// finishes.
		m_bReady = false;
		gameObject.SetActive(true);
		m_tutorial.SetActive(true);
		TutorialTouch();
		
	}
	
	// Update is called once per frame
	void Update () {
		// A value of 0 means the tutorial is finished; it is set on release below after a
		// successful hold.
		if(global.bTutorial == 0){
			return;
		}
		
		if(Input.GetMouseButtonDown(0)){
			
			if(m_bReady){
				m_ani.SetBool("end", false);
				m_ani.SetTrigger("punch");
				m_bHeading = true;
			
				// TouchEnd is restarted so the two-second hold is measured from this press.
				StopCoroutine("TouchEnd");
				StartCoroutine("TouchEnd");
				game_sound.Instance.PlaySnd("holding");
			}
		}else if(Input.GetMouseButtonUp(0)){
			StopCoroutine("TouchEnd");
			m_bHeading = false;
			m_ani.SetBool("end", true);
			// m_bEnd becomes true only after two seconds of holding. A shorter release just ends
			// the punch, and because m_bReady stays set, the player can try again.
			if(m_bEnd){
				global.bTutorial = 0;
				
				FindObjectOfType<myani>().EndTutorial();
			}
		}
		
		
		
		if(m_bHeading){
			// The bar drains at 0.2 per second while held, so a two-second hold uses 0.4 of a full
			// bar. It stops at 0.
			float per = m_slider.value - (m_fReduceEnergyTime * Time.deltaTime);
			
			if(per <= 0){
				Debug.Log("Energy Empty!!");
				per = 0;
			}
			m_slider.value = per;
		}else{
			Energy();
		}
		
	}
	
	public void Energy(){
		if(!m_bHeading){
			// The bar refills at 0.5 per second at time scale 1 and is capped at 1, so an empty
			// bar is full again after two seconds.
			float per = m_slider.value +(m_fFillEnergyTime * Time.deltaTime * Time.timeScale);
			
			if(per >= 1)
				per = 1f;
			
			m_slider.value = per;
		}
	}
	
	public void HeadingEnd(){
		
	}
	
	
	
	public void TutorialTouch(){
		
		m_hold_txt.SetActive(false);
		m_end_txt.SetActive(false);
		m_tutoLand.SetActive(false);
		m_ani.SetBool("end", false);
		// When this move completes with tag 1, compleCallback arms input. TutorialTouchEnd later
		// moves the object back up by the same 1.4.
		MoveBy(gameObject, 0, -1.4f, 0, 0.5f, 1f, 1, EaseAct.EaseSineOut, compleCallback);
	}
	
	public void TutorialTouchEnd(){
		
		MoveBy(gameObject, 0, 1.4f, 0, 0.3f, 0f, 0, EaseAct.none);
		m_tutoLand.SetActive(false);
		m_hold_txt.SetActive(false);
		m_end_txt.SetActive(true);
		m_bEnd = true;
		
		
	}
	
	IEnumerator TouchEnd(){
		yield return new WaitForSeconds(2f);
		TutorialTouchEnd();
	}
	
	
	public void compleCallback(float fper, int iTag){
		// Only the finished intro move shows the landing marker and hold text and enables presses.
		if(fper == 1 && iTag == 1){
			m_tutoLand.SetActive(true);
			m_hold_txt.SetActive(true);
			m_bReady = true;
		}
		
	}
}
