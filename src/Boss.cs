using UnityEngine;

/// <summary>
/// The boss at the end of each stage. It stays active between stages, because myani.NextStage finds it with
/// FindObjectOfType.
/// </summary>
public class Boss : MyAction {
	
	public int			m_iMaxHp = 10;
	int					m_iHp;
	Vector3				m_vStart;
	
	void Awake(){
		m_vStart = transform.position;
	}
	
	public void InitBoss(float x){
		transform.position = new Vector3(x, m_vStart.y, m_vStart.z);
		GetComponent<BoxCollider>().enabled = true;
		m_iHp = m_iMaxHp;
	}
	
	/// <summary>
	/// Called each frame while the heading hero touches it. Once beaten it flies off with its collider off, so
	/// the hero runs on.
	/// </summary>
	public void Damage(){
		m_iHp--;
		if(m_iHp > 0)
			return;
		GetComponent<BoxCollider>().enabled = false;
		GetComponent<Animator>().SetTrigger("die");
		MoveBy(gameObject, 0, 30f, 0, 0.5f, 0, 0, EaseAct.EaseSineIn);
	}
	
	public void Win(int iType){
		GetComponent<Animator>().SetTrigger("win");
	}
}
