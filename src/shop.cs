/*
 * Shop panel and its opening and closing animation chain. clickShop slides the menu, start button
 * and title away and moves the hero back. It then rotates the hero and continues in cbShop with
 * tag 100, which shrinks and lowers the hero, opens the panel, hides the banner ad and sets up the
 * in-app button. ClickExit reverses the hero moves and rotates back with tag 200. That step slides
 * the menu items in and moves the hero forward with tag 5959, and the 5959 step deactivates the
 * shop. Buying, restoring and the purchase notice go through inapp.
 */
using UnityEngine;
using System.Collections;

public class shop : MyAction {

	public		GameObject		m_btnInapp;
	public		GameObject		m_notifyPopup;
	public		GameObject		m_menu;
	public		GameObject		m_Startbtn;
	public		GameObject		m_title;
	public		Transform		m_Hero;
	public		GameObject		m_btnExit;
	/// <summary>
	/// Set when opening starts and cleared only at the final 5959 step of closing, so clickShop is
	/// ignored until the whole close sequence finishes.
	/// </summary>
	bool					m_bOpen = false;
	
	void Start () {
		
	}
	
	
	public void Show()
	{
		// Show and Hide animate only the x scale, so the panel opens and collapses horizontally.
		ScaleTo(gameObject, new Vector3(1, 1, 1), 0.3f, 0, 0, EaseAct.EaseExponentialOut);
		game_sound.Instance.PlaySnd("shop_open");
	}
	
	public void Hide(){
		ScaleTo(gameObject, new Vector3(0, 1, 1), 0.2f, 0, 0, EaseAct.none);
		game_sound.Instance.PlaySnd("shop_close");
	}
	
	
	public void	clickShop(){
		if(!m_bOpen){
			game_sound.Instance.PlaySnd("click");
			m_bOpen = true;
			// These +1500 offsets and the +15 hero move are undone by the -1500 and -15 moves in
			// the tag 200 branch; the two sets must stay matched.
			MoveBy(m_menu, 1500, 0, 0, 0.2f, 0, 0, EaseAct.none);
			MoveBy(m_Startbtn, 1500, 0, 0, 0.2f, 0, 0, EaseAct.none);
			MoveBy(m_title, 1500, 0, 0, 0.2f, 0, 0, EaseAct.none);
			
			MoveBy(m_Hero.gameObject, 0, 0, 15f, 0.5f, 0, 0, EaseAct.none);
			// When this rotation completes, cbShop is called with tag 100 to continue the opening.
			RotateTo(m_Hero.gameObject, new Vector3(0, 90, 0), 0.5f, 0.6f, 100, EaseAct.none, cbShop);
			// If the purchase is already owned, the in-app button is found by name and hidden;
			// otherwise inapp is asked to set the price.
			if(global.iPurchased == 1){
				Transform temp = MainScript.Searchs(transform, "btn_inApp");
				if(temp){
					temp.gameObject.SetActive(false);
				}
			}else{
				inapp.Instance.SetPrice();
			}
		}
	}
	
	public void cbShop(float fper, int iTag){
		// Callbacks can report partial progress; only a finished tween (1.0) moves the chain
		// forward.
		if(fper == 1f){
			if(iTag == 100){
				Debug.Log("cbShop-------1");
				// The half-size scale and the 3-unit drop are reversed in ClickExit by ScaleTo 1
				// and a +3 move.
				ScaleBy(m_Hero.gameObject, new Vector3(0.5f, 0.5f, 0.5f), 0.5f, 0, 0, EaseAct.none);
				MoveBy(m_Hero.gameObject, 0, -3f, 0, 0.5f, 0, 0, EaseAct.none);
				Show();
				Debug.Log("cbShop-------2");
				// Every select_item row is moved back to x = 0 so the panel opens with its rows in
				// place.
				select_item[] arrSelect = FindObjectsOfType<select_item>();
				for(int i=0; i<arrSelect.Length; i++){
					arrSelect[i].InitPosition();
				}
				Debug.Log("cbShop-------3");
				// The coroutine is started by name and shows the exit button 0.6 seconds later.
				StartCoroutine("showExitbtn");
				admobmgr.Instance.BannerShow(false);
				Debug.Log("cbShop-------4");
				if(global.iPurchased == 0){
					Debug.Log("cbShop-------5");
					m_btnInapp.GetComponent<btn_txt_inapp>().SetPriceBtn();
				}else{
					Debug.Log("cbShop-------6");
					m_btnInapp.SetActive(false);
				}
				Debug.Log("cbShop-------7");
			}else if(iTag == 200){
				MoveBy(m_menu, -1500, 0, 0, 0.2f, 0, 0, EaseAct.none);
				MoveBy(m_Startbtn, -1500, 0, 0, 0.2f, 0, 0, EaseAct.none);
				MoveBy(m_title, -1500, 0, 0, 0.2f, 0, 0, EaseAct.none);
				
				// Tag 5959 marks the last step of closing.
				MoveBy(m_Hero.gameObject, 0, 0, -15f, 0.5f, 0, 5959, EaseAct.none, cbShop);
				admobmgr.Instance.BannerShow(true);
			}else if(iTag == 5959){
				// m_bOpen is reset before the shop deactivates itself, so the shop can be opened
				// again.
				m_bOpen = false;
				gameObject.SetActive(false);
			}
			
			
		}
	}
	
	IEnumerator showExitbtn(){
		yield return new WaitForSeconds(0.6f);
		m_btnExit.SetActive(true);
	}
	
	public void ClickExit(){
		m_btnExit.SetActive(false);
		// myani restores all costumes before the hero turns back, undoing any items that were only
		// tried on.
		FindObjectOfType<myani>().RestoreCostumeAll();
		
		Hide();
		ScaleTo(m_Hero.gameObject, new Vector3(1, 1, 1), 0.5f, 0, 0, EaseAct.none);
		MoveBy(m_Hero.gameObject, 0, 3f, 0, 0.5f, 0, 0, EaseAct.none);
		// When this rotation completes, cbShop is called with tag 200 to continue the closing.
		RotateTo(m_Hero.gameObject, new Vector3(0, 0, 0), 0.5f, 0.6f, 200, EaseAct.none, cbShop);
		game_sound.Instance.PlaySnd("click");
	}
	
	
	public void	ClickInapp(){
		game_sound.Instance.PlaySnd("click");
		inapp.Instance.BuyItem();
	}
	
	public void ClickRestore(){
		game_sound.Instance.PlaySnd("click");
		inapp.Instance.RestorePurchase();
		
	}
	
	public void PurchasedInShop(){
		m_notifyPopup.SetActive(true);
		m_notifyPopup.GetComponent<popup_notify>().InappSuccess();
		Debug.Log(" shop open--2 ");
		// Every row reloads so that newly owned slots get the purchased tint.
		select_item[] arrSelect = FindObjectsOfType<select_item>();
		for(int i=0; i<arrSelect.Length; i++){
			arrSelect[i].ReloadItem();
		}
		m_btnInapp.SetActive(false);
		Transform	t = MainScript.Searchs(transform, "btn_buy");
		if(t){
			t.gameObject.SetActive(false);
		}
		
		game_sound.Instance.PlaySnd("inapp_purchase");
	}
}
