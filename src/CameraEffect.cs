using UnityEngine;
using System.Collections;

public class CameraEffect : MonoBehaviour {
	
	public static CameraEffect	CameraFX;
	
	Vector3			m_vOrigin;
	bool			m_bPause = false;
	
	void Awake(){
		CameraFX = this;
		m_vOrigin = transform.localPosition;
	}
	
	/// <summary>
	/// Shakes the camera by up to v for 0.3 s of game time, then puts it back. Nothing shakes while paused.
	/// </summary>
	public static void Shake(Vector3 v){
		if(CameraFX && !CameraFX.m_bPause){
			CameraFX.StopAllCoroutines();
			CameraFX.StartCoroutine(CameraFX.ShakeCamera(v));
		}
	}
	
	IEnumerator ShakeCamera(Vector3 v){
		for(float fTime = 0f; fTime < 0.3f; fTime += Time.deltaTime){
			transform.localPosition = m_vOrigin + v * Random.Range(-1f, 1f);
			yield return null;
		}
		transform.localPosition = m_vOrigin;
	}
	
	public void Pause(){
		m_bPause = true;
		StopAllCoroutines();
		transform.localPosition = m_vOrigin;
	}
	
	public void Resume(){
		m_bPause = false;
	}
}
