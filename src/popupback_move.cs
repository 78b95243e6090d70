/*
 * Slides its object right by x over half a second, then snaps it back to the fixed position v and
 * starts again, so the movement loops forever.
 */
using UnityEngine;

public class popupback_move : MyAction {
	
	public float x = 21f;
	private Vector3		v = new Vector3(-3.4f, 1.4f, 24.9f);

	void Start(){
		StartMove();
	}
	
	public void StartMove(){
		MoveBy(gameObject, new Vector3(x,0,0), 0.5f, 0, 1, EaseAct.none, cbRepeat);
	}
	
	/// <summary>
	/// MoveBy reports progress here; only the finished move (1.0) with tag 1 restarts the loop.
	/// </summary>
	public void cbRepeat(float fper, int iTag){
		if(fper == 1f && iTag == 1){
			transform.position = v;
			MoveBy(gameObject, new Vector3(x,0,0), 0.5f, 0, 1, EaseAct.none, cbRepeat);
		}
	}
	
	
	
	
	
}
