using UnityEngine;

public static class FootMgrAni {
	
	public static FootMgr Instance;
	
	public static void SetAni(string strAni){
		bottom.SetAni(Instance, strAni);
	}
}

/// <summary>
/// A costume_foot item, kept in step with the hero like a bottom.
/// </summary>
public class FootMgr : bottom {
	
	public override void InitInstance(){
		FootMgrAni.Instance = this;
	}
}
