using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's bottom panel: the selected item's ability and price, and btn_buy.
/// </summary>
public class PopupBottom : MonoBehaviour {
	
	public Text			m_txtAbility;
	public Text			m_txtPrice;
	public GameObject	m_btnBuy;
	public GameObject	m_notifyPopup;
	
	int		m_iType;
	int		m_iIndex;
	
	public void SelectItem(int iType, int iIndex){
		m_iType = iType;
		m_iIndex = iIndex;
		m_txtAbility.text = string.Format("+{0}%", ItemAvility.fAbility[iType, iIndex]);
		m_txtPrice.text = string.Format("{0:N0}", ItemAvility.iPrice[iType, iIndex]);
		m_btnBuy.SetActive(!GameData.Instance.m_Item.item[iType, iIndex].bPurchased);
	}
	
	/// <summary>
	/// Only one item of a type is worn, except type 4, whose belts stack.
	/// </summary>
	public void Equip(int iType, int iIndex){
		if(iType != 4){
			for(int i=0; i<6; i++){
				GameData.Instance.m_Item.item[iType, i].bEquip = false;
			}
		}
		GameData.Instance.m_Item.item[iType, iIndex].bEquip = true;
		GameData.Instance.SaveItem();
		GetSelect(iType).Equip(iIndex);
	}
	
	public void UnEquip(int iType, int iIndex){
		GameData.Instance.m_Item.item[iType, iIndex].bEquip = false;
		GameData.Instance.SaveItem();
		GetSelect(iType).UnEquip(iIndex);
	}
	
	select_item GetSelect(int iType){
		select_item[] arrSelect = FindObjectsOfType<select_item>();
		for(int i=0; i<arrSelect.Length; i++){
			if(arrSelect[i].m_iType == iType)
				return arrSelect[i];
		}
		return null;
	}
	
	/// <summary>
	/// Buys the selected item with coins and puts it on, or shows the notify popup when there are too few.
	/// </summary>
	public void ClickBuy(){
		int iPrice = ItemAvility.iPrice[m_iType, m_iIndex];
		if(global.iMyCoin < iPrice){
			m_notifyPopup.SetActive(true);
			m_notifyPopup.GetComponent<popup_notify>().FailBuy();
			return;
		}
		global.iMyCoin -= iPrice;
		global.SaveMyCoin();
		MenuInfo.Instance.SetCoin(global.iMyCoin);
		GameData.Instance.m_Item.item[m_iType, m_iIndex].bPurchased = true;
		Equip(m_iType, m_iIndex);
		m_btnBuy.SetActive(false);
	}
}
