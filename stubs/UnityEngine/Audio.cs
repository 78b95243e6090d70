// Stand-in for the Unity engine: audio sources print each clip that they start; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;

		public void Play()
		{
			Debug.Log("[audio] play " + (clip ? clip.name : "") + (loop ? " (loop)" : ""));
		}

		// Nothing is heard, so stopping, pausing and resuming change nothing.
		public void Stop() { }
		public void Pause() { }
		public void UnPause() { }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log("[audio] " + clip.name);
		}
	}
}
