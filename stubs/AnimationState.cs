// Stand-in for the engine's AnimationState (no engine here): a clip's name in an Animation and its speed.
using System;

namespace UnityEngine;

[Serializable]
public class AnimationState {
	public string name;
	public float speed = 1;
}
