// Stand-in for the engine's AnimationClip asset (no engine here): a named clip without keys.
namespace UnityEngine;

public class AnimationClip : Object {
}
