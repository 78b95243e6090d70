/*
 * Each time the object is enabled, a coroutine switches it off again four seconds later.
 */
using UnityEngine;
using System.Collections;

public class testbomb : MonoBehaviour {
	public	float	force;
	public 	float	radius;
	public 	bool	bBomb = true;

	void OnEnable () {
		StartCoroutine("AliveTime");
	}
	
	IEnumerator AliveTime(){
		yield return new WaitForSeconds(4);
		gameObject.SetActive(false);
	}
}
