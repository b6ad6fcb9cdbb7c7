// Stand-in for the engine's NavMeshPathStatus (no engine here).
namespace UnityEngine;

public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
