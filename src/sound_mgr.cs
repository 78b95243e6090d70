using UnityEngine;
using System.Collections.Generic;

using System;

[Serializable]
public struct SoundData2{
	public	AudioClip	audio;
	public	string		name;
}


public class sound_mgr : MonoBehaviour {
	public	static	sound_mgr		Instance = null;
	
	AudioSource					m_audio;
	public	List<SoundData>		m_sndData		= new List<SoundData>();
	public Dictionary<string,AudioClip>	m_dicData		= new Dictionary<string, AudioClip>();
	
	string						m_NameMusic;
	float						m_fVolume;
	
	bool 						m_bReay = true;
	
	void Awake() {
		Instance = this;
	}
	
	
	void Start(){
		m_audio = gameObject.AddComponent<AudioSource>();
		m_audio.playOnAwake		= false;

		for(int i=0; i<m_sndData.Count; i++){
			// Dictionary.Add throws ArgumentException if two entries share a name, so names must
			// be unique.
			m_dicData.Add(m_sndData[i].name, m_sndData[i].audio);
		}
		
	}
	
	public void PlaySnd(string sndName, float fVolume = 1.0f, bool bLoop = false){
		// Sound is muted whenever global.iMusic is 0.
		if(global.iMusic == 0)
			return;
		
		// An unknown name throws KeyNotFoundException. PlayOneShot lets clips overlap.
		m_audio.PlayOneShot(m_dicData[sndName], fVolume);
	}
}
