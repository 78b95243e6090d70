// Stand-in for the app store's in-app purchase service: one product that unlocks every item and turns the ads
// off. It answers unpaid; only a test's own call sets m_bPaid, and then the purchase completes as the store's
// callback would.
using UnityEngine;

public class inapp : MonoBehaviour {
	
	public static inapp		Instance;
	
	public string			m_strPrice = "";
	public bool				m_bPaid = false;
	
	void Awake(){
		Instance = this;
	}
	
	public void SetPrice(){
		m_strPrice = "$1.99";
	}
	
	public void BuyItem(){
		Purchase("buy");
	}
	
	public void RestorePurchase(){
		Purchase("restore");
	}
	
	void Purchase(string strWhat){
		if(!m_bPaid){
			Debug.Log("inapp: " + strWhat + " - not paid, nothing bought");
			return;
		}
		global.iPurchased = 1;
		FindObjectOfType<myani>().PurchasedItem();
		FindObjectOfType<shop>().PurchasedInShop();
	}
}
