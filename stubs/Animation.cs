// Stand-in for the engine's Animation (no engine here): named states, one of them playing; nothing moves.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Animation : Behaviour, IEnumerable {
	List<AnimationState> states = new List<AnimationState>();
	string playing;

	/// <summary>
	/// Null for a missing state.
	/// </summary>
	public AnimationState this[string name] => states.Find(s => s.name == name);

	public void AddClip (AnimationClip clip, string newName) {
		if (this[newName] == null) states.Add(new AnimationState { name = newName });
	}

	public bool Play (string animation) {
		if (this[animation] == null) {
			Debug.Log("Animation: no state named " + animation);
			return false;
		}
		playing = animation;
		return true;
	}

	public void CrossFade (string animation, float fadeLength = 0.3f) {
		Play(animation);
	}

	public bool IsPlaying (string name) => playing == name;

	public void Stop () {
		playing = null;
	}

	public IEnumerator GetEnumerator () => states.GetEnumerator();
}
