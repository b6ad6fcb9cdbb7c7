// Stand-in for the engine's HideInInspector attribute (no engine here): it has no effect.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public sealed class HideInInspector : Attribute {
}
