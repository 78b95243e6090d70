using UnityEngine;

public class effectmgr : MonoBehaviour {
	
	public static effectmgr		Instance;
	
	/// <summary>
	/// One effect object for each EFFECT, indexed by the enum's value.
	/// </summary>
	public GameObject[]		m_effect;
	
	void Awake(){
		Instance = this;
	}
	
	/// <summary>
	/// Shows the effect at pos. Hiding it first restarts an effect that is still showing.
	/// </summary>
	public void StartEffect(EFFECT effect, Vector3 pos){
		GameObject obj = m_effect[(int)effect];
		obj.SetActive(false);
		obj.transform.position = pos;
		obj.SetActive(true);
	}
}
