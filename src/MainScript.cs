using UnityEngine;

public static class MainScript {
	
	/// <summary>
	/// The first descendant of that name at any depth, or null.
	/// </summary>
	public static Transform Searchs(Transform parent, string strName){
		for(int i=0; i<parent.childCount; i++){
			Transform child = parent.GetChild(i);
			if(child.name == strName)
				return child;
			Transform found = Searchs(child, strName);
			if(found != null)
				return found;
		}
		return null;
	}
}
