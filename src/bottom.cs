using UnityEngine;

public static class bottomAni {
	
	public static bottom Instance;
	
	public static void SetAni(string strAni){
		bottom.SetAni(Instance, strAni);
	}
}

/// <summary>
/// A costume_bottom item with an Animator of its own. The one shown last is the current one.
/// </summary>
public class bottom : MonoBehaviour {
	
	/// <summary>
	/// Enabling the item restarts its animation in step with the hero's.
	/// </summary>
	void OnEnable(){
		InitInstance();
		AnimatorStateInfo currentBaseState = FindObjectOfType<myani>().ani.GetCurrentAnimatorStateInfo(0);
		GetComponent<Animator>().Play(currentBaseState.shortNameHash, 0, 0.0f);
	}
	
	public virtual void InitInstance(){
		bottomAni.Instance = this;
	}
	
	/// <summary>
	/// The null check makes this do nothing when no such item is worn.
	/// </summary>
	public static void SetAni(bottom item, string strAni){
		if(item != null)
			item.GetComponent<Animator>().SetTrigger(strAni);
	}
}
