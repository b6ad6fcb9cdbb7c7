// Stand-in for the engine's MeshRenderer (no engine here).
namespace UnityEngine;

public class MeshRenderer : Renderer {
}
