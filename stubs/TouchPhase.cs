// Stand-in for the engine's TouchPhase (no engine here).
namespace UnityEngine;

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
