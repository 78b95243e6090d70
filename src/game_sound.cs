/*
 * Central sound player reached through the static Instance. Start adds two AudioSources to the
 * object, one for one-shot effects and one looping source for music, and copies the inspector list
 * of named clips into a dictionary. Every play call then looks a clip up by name. The global music
 * setting gates both effects and music.
 */
using UnityEngine;
using System.Collections.Generic;

using System;

[Serializable]
public struct SoundData{
	public	AudioClip	audio;
	public	string		name;
}


public class game_sound : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so other scripts can use it from their Start methods; if several objects
	/// carry this component, the last one to wake is kept.
	/// </summary>
	public	static	game_sound		Instance = null;
	
	AudioSource					m_audio;
	AudioSource					m_music;
	public	List<SoundData>		m_sndData		= new List<SoundData>();
	public Dictionary<string,AudioClip>	m_dicData		= new Dictionary<string, AudioClip>();
	
	string						m_NameMusic;
	float						m_fVolume;
	
	bool 						m_bReady = true;
	
	void Awake() {
		Instance = this;
	}
	
	
	void Start(){
		// Effects use PlayOneShot on their own source, so they overlap each other and never cut
		// off the music track.
		m_audio = gameObject.AddComponent<AudioSource>();
		m_audio.playOnAwake		= false;
		m_music = gameObject.AddComponent<AudioSource>();
		m_music.playOnAwake		= false;
		m_music.loop			= true;

		for(int i=0; i<m_sndData.Count; i++){
			// Dictionary.Add throws on a repeated key, so each entry in m_sndData needs a unique
			// name.
			m_dicData.Add(m_sndData[i].name, m_sndData[i].audio);
		}
		
	}
	
	public void PlaySnd(string sndName, float fVolume = 1.0f, bool bLoop = false){
		// A global music setting of 0 silences sound effects as well as music.
		if(global.iMusic == 0)
			return;
		
		// An unknown name throws KeyNotFoundException. A call made before Start runs finds no
		// AudioSource and an empty dictionary.
		m_audio.PlayOneShot(m_dicData[sndName], fVolume);
	}
	
	public void StopSnd(string sndName){
		if(m_audio.clip == m_dicData[sndName])
			m_audio.Stop();
	}
	
	public void PlayMusic(string sndName, float fVolume){
		// The name and volume are stored before the mute check, so they are kept even when nothing
		// plays.
		m_NameMusic	= sndName;
		m_fVolume	= fVolume;
		if(global.iMusic == 0)
			return;
		
		m_music.clip	= m_dicData[sndName];
		m_music.volume	= fVolume;
		m_music.Play();
	}
	
	public void StopMusic(){
		m_music.Stop();
	}
	
	public void PauseMusic(){
		m_music.Pause();
	}
	
	public void ResumeMusic(){
		m_music.UnPause();
	}
}
