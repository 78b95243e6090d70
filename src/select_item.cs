/*
 * One row of item slots for the item type m_iType, where each child object is one slot. Slots are
 * tinted when purchased and show an "equip_img" marker when equipped, based on GameData's [type,
 * slot] table. A click removes this type's costumes from the character and outlines the clicked
 * slot. It then tells PopupBottom about the selection and either equips or unequips the item
 * through PopupBottom and myani. An unpurchased item is only put on the character.
 */
using UnityEngine;
using UnityEngine.UI;

public class select_item : MonoBehaviour {
	
	public	int	m_iType;
	
	/// <summary>
	/// Room for six slots; a row with more than six children would run past this array in Start.
	/// </summary>
	private Transform[]		m_Item = new Transform[6];
	// Use this for initialization
	void Start () {
		
		for(int i=0; i<transform.childCount; i++){
			m_Item[i] =  transform.GetChild(i);
			// GameData is indexed by [type, child index], so the child order in the hierarchy must
			// match the item order in the data.
			if(GameData.Instance.m_Item.item[m_iType, i].bPurchased){
				// A semi-transparent yellow tint marks a purchased slot.
				m_Item[i].GetComponent<Image>().color = new Color32(255, 255, 0, 150);
			}
			
			if(GameData.Instance.m_Item.item[m_iType, i].bEquip){
				m_Item[i].FindChild("equip_img").GetComponent<Image>().enabled = true;
			}
		}
	}
	
	public void ReloadItem(){
		
		for(int i=0; i<transform.childCount; i++){
			// Slots not cached yet, for example when Start has not run, are fetched here. Both
			// branches only switch the tint and marker on and never clear them.
			if(m_Item[i]){
				Debug.Log("reload item = true  ");
				if(GameData.Instance.m_Item.item[m_iType, i].bPurchased){
					m_Item[i].GetComponent<Image>().color = new Color32(255, 255, 0, 150);
				}
				
				if(GameData.Instance.m_Item.item[m_iType, i].bEquip){
					m_Item[i].FindChild("equip_img").GetComponent<Image>().enabled = true;
				}
			}else{
				Debug.Log("reload item = false ");
				m_Item[i] = transform.GetChild(i);
				if(GameData.Instance.m_Item.item[m_iType, i].bPurchased){
					m_Item[i].GetComponent<Image>().color = new Color32(255, 255, 0, 150);
				}
				
				if(GameData.Instance.m_Item.item[m_iType, i].bEquip){
					m_Item[i].FindChild("equip_img").GetComponent<Image>().enabled = true;
				}
			}
		}
		
	}
	
	public void InitPosition(){
		Vector3 v = transform.position;
		transform.position = new Vector3(0, v.y, v.z);
	}
	
	public void Equip(int iIndex){
		
		// Type 4 allows several items to be equipped at once, so only the clicked marker is reset.
		// For other types every marker is cleared first, leaving exactly one equipped slot.
		if(m_iType == 4){
			m_Item[iIndex].FindChild("equip_img").GetComponent<Image>().enabled = false;
		}else{
			for(int i=0; i<transform.childCount; i++){
				m_Item[i].FindChild("equip_img").GetComponent<Image>().enabled = false;
			}
		}
		
		m_Item[iIndex].FindChild("equip_img").GetComponent<Image>().enabled = true;
		m_Item[iIndex].GetComponent<Image>().color = new Color32(255, 255, 0, 150);
	}
	public void UnEquip(int iIndex){
		
		m_Item[iIndex].FindChild("equip_img").GetComponent<Image>().enabled = false;
	}
	
	public void ClickItem1(int iIndex){
		
		Debug.Log("click=" + iIndex);
		
		// This type's costumes come off the character first, so the click shows only the chosen
		// item.
		FindObjectOfType<myani>().UnEquipCostumeAll(m_iType);
		
		for(int i=0; i<transform.childCount; i++){
			// The outline is cleared on every slot and then set on the clicked one, so only one
			// slot is outlined at a time.
			m_Item[i].GetComponent<Outline>().enabled = false;
		}
		
		m_Item[iIndex].GetComponent<Outline>().enabled = true;
		
		FindObjectOfType<PopupBottom>().SelectItem(m_iType, iIndex);
		
		// A purchased item toggles: if it is equipped it is unequipped, otherwise it is equipped,
		// both in PopupBottom and on the character.
		if(GameData.Instance.m_Item.item[m_iType, iIndex].bPurchased){
			if(GameData.Instance.m_Item.item[m_iType, iIndex].bEquip){
				FindObjectOfType<PopupBottom>().UnEquip(m_iType, iIndex);
				FindObjectOfType<myani>().UnEquipCostume(m_iType, iIndex);
			}else{
				FindObjectOfType<PopupBottom>().Equip(m_iType, iIndex);
				FindObjectOfType<myani>().EquipCostume(m_iType, iIndex);
			}
		}else{
			// An unpurchased item goes onto the character through myani only; PopupBottom's Equip
			// is not called.
			FindObjectOfType<myani>().EquipCostume(m_iType, iIndex);
		}
	}
}
