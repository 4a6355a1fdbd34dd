// Stand-in of Unity's audio: AudioClip (a named object) and AudioSource, which remembers the last clip it played.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioClip lastPlayed;
		public bool mute;
		public float volume = 1f;
		bool playing;
		public bool isPlaying => playing;
		public void Play ()
		{
			playing = true;
			lastPlayed = clip;
		}
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) => lastPlayed = clip;
		public void Stop () => playing = false;
	}
}
