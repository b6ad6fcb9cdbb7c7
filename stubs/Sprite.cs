// Stand-in for the engine's Sprite asset (no engine here): a named blank image.
namespace UnityEngine;

public class Sprite : Object {
}
