using UnityEngine;
using System;

[Serializable]
public struct ItemData {
	public	bool	bPurchased;
	public	bool	bEquip;
}

[Serializable]
public class ItemList {
	/// <summary>
	/// 8 costume slots of up to 6 items, as myani.m_ListCostume and select_item index them.
	/// </summary>
	public	ItemData[,]	item = new ItemData[8, 6];
}

/// <summary>
/// Made on first use and kept across scene loads. Each item is saved as one PlayerPrefs int: 1 purchased,
/// 2 equipped.
/// </summary>
public class GameData {
	
	static GameData		m_Instance = null;
	public ItemList		m_Item = new ItemList();
	
	public static GameData Instance {
		get {
			if(m_Instance == null)
				m_Instance = new GameData();
			return m_Instance;
		}
	}
	
	GameData(){
		for(int i=0; i<8; i++){
			for(int j=0; j<6; j++){
				int iValue = PlayerPrefs.GetInt(string.Format("item_{0}_{1}", i, j), 0);
				m_Item.item[i, j].bPurchased = (iValue & 1) != 0;
				m_Item.item[i, j].bEquip = (iValue & 2) != 0;
			}
		}
	}
	
	public void SaveItem(){
		for(int i=0; i<8; i++){
			for(int j=0; j<6; j++){
				int iValue = (m_Item.item[i, j].bPurchased ? 1 : 0) | (m_Item.item[i, j].bEquip ? 2 : 0);
				PlayerPrefs.SetInt(string.Format("item_{0}_{1}", i, j), iValue);
			}
		}
	}
}
