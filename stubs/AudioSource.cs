// Stand-in for the engine's AudioSource (no engine here): no sound is made, playing is only recorded.
namespace UnityEngine;

public class AudioSource : Behaviour {
	public AudioClip clip;

	public bool isPlaying { get; private set; }

	public void Play () {
		isPlaying = true;
	}
}
