// Stand-in for the engine's KeyCode (no engine here): only the device's back key is used.
namespace UnityEngine;

public enum KeyCode { None = 0, Escape = 27 }
