/*
 * Tweens a transform through a coroutine started on this component, which may be moving a
 * different object. Each public method forwards to Act with its ACT kind. Act waits the delay,
 * takes the start, works out the end, then each frame adds game time, eases the fraction, writes
 * the transform and calls back. Nothing tracks running actions, so two on one transform both write
 * it.
 */
using UnityEngine;
using System.Collections;

public enum EaseAct {
	none,
	EaseSineIn,
	EaseSineOut,
	EaseExponentialOut
}

/// <summary>
/// Timed moves, scales and rotations of an object's local transform, run in game time after a delay. The
/// callback gets the progress each frame and fper 1 when the action ends.
/// </summary>
public class MyAction : MonoBehaviour {
	
	/// <summary>
	/// iTag is handed back unchanged so that one callback can tell actions apart.
	/// </summary>
	public delegate void ActionCallback(float fper, int iTag);
	
	enum ACT {
		MOVE_BY,
		MOVE_TO,
		SCALE_BY,
		SCALE_TO,
		ROTATE_TO
	}
	
	public void MoveBy(GameObject obj, Vector3 v, float fTime, float fDelay, int iTag, EaseAct ease, ActionCallback cb = null){
		StartCoroutine(Act(obj, ACT.MOVE_BY, v, fTime, fDelay, iTag, ease, cb));
	}
	
	public void MoveBy(GameObject obj, float x, float y, float z, float fTime, float fDelay, int iTag, EaseAct ease, ActionCallback cb = null){
		MoveBy(obj, new Vector3(x, y, z), fTime, fDelay, iTag, ease, cb);
	}
	
	public void MoveTo(GameObject obj, Vector3 v, float fTime, float fDelay, int iTag, EaseAct ease, ActionCallback cb = null){
		StartCoroutine(Act(obj, ACT.MOVE_TO, v, fTime, fDelay, iTag, ease, cb));
	}
	
	public void MoveTo(GameObject obj, float x, float y, float z, float fTime, float fDelay, int iTag, EaseAct ease, ActionCallback cb = null){
		MoveTo(obj, new Vector3(x, y, z), fTime, fDelay, iTag, ease, cb);
	}
	
	public void ScaleTo(GameObject obj, Vector3 v, float fTime, float fDelay, int iTag, EaseAct ease, ActionCallback cb = null){
		StartCoroutine(Act(obj, ACT.SCALE_TO, v, fTime, fDelay, iTag, ease, cb));
	}
	
	public void ScaleBy(GameObject obj, Vector3 v, float fTime, float fDelay, int iTag, EaseAct ease, ActionCallback cb = null){
		StartCoroutine(Act(obj, ACT.SCALE_BY, v, fTime, fDelay, iTag, ease, cb));
	}
	
	public void RotateTo(GameObject obj, Vector3 v, float fTime, float fDelay, int iTag, EaseAct ease, ActionCallback cb = null){
		StartCoroutine(Act(obj, ACT.ROTATE_TO, v, fTime, fDelay, iTag, ease, cb));
	}
	
	IEnumerator Act(GameObject obj, ACT act, Vector3 v, float fTime, float fDelay, int iTag, EaseAct ease, ActionCallback cb){
		// WaitForSeconds counts scaled game time; with no delay, the first step still waits one
		// frame.
		if(fDelay > 0)
			yield return new WaitForSeconds(fDelay);
		
		Transform t = obj.transform;
		// The start is read when the delay ends, so chained actions go on from where the last one left.
		Vector3 vFrom = act == ACT.SCALE_BY || act == ACT.SCALE_TO ? t.localScale : act == ACT.ROTATE_TO ? t.eulerAngles : t.localPosition;
		Vector3 vTo = v;
		// SCALE_BY multiplies per axis: (2, 2, 2) by (0.5, 1, 1) ends at (1, 2, 2).
		if(act == ACT.MOVE_BY)
			vTo = vFrom + v;
		else if(act == ACT.SCALE_BY)
			vTo = new Vector3(vFrom.x * v.x, vFrom.y * v.y, vFrom.z * v.z);
		
		float fCur = 0f;
		float fper = 0f;
		while(fper < 1f){
			yield return null;
			fCur += Time.deltaTime;
			// With fTime 0 the action ends on its first frame. An fTime of 0.5 at 60 frames a
			// second takes about 30 frames, and Min keeps fper from passing 1.
			fper = fTime > 0f ? Mathf.Min(1f, fCur / fTime) : 1f;
			Vector3 vNow = Vector3.Lerp(vFrom, vTo, Ease(ease, fper));
			if(act == ACT.SCALE_BY || act == ACT.SCALE_TO)
				t.localScale = vNow;
			else if(act == ACT.ROTATE_TO)
				t.eulerAngles = vNow;
			else
				t.localPosition = vNow;
			if(cb != null)
				cb(fper, iTag);
		}
	}
	
	/// <summary>
	/// Any other EaseAct, including none, is linear. At 0.5, SineIn gives about 0.29, SineOut about
	/// 0.71 and ExponentialOut about 0.97.
	/// </summary>
	static float Ease(EaseAct ease, float f){
		if(ease == EaseAct.EaseSineIn)
			return 1f - (float)System.Math.Cos(f * System.Math.PI * 0.5);
		if(ease == EaseAct.EaseSineOut)
			return (float)System.Math.Sin(f * System.Math.PI * 0.5);
		if(ease == EaseAct.EaseExponentialOut)
			return f == 1f ? 1f : 1f - (float)System.Math.Pow(2, -10 * f);
		return f;
	}
}
