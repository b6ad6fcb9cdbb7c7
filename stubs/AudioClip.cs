// Stand-in for the engine's AudioClip asset (no engine here): a named sound.
namespace UnityEngine;

public class AudioClip : Object {
}
