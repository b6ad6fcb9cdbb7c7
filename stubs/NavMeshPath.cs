// Stand-in for the engine's NavMeshPath (no engine here): a type only.
namespace UnityEngine;

public class NavMeshPath {
}
