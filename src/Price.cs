using System;
using UnityEngine;

/// <summary>
/// Serializable, so the Unity inspector can edit price values.
/// </summary>
[Serializable]
public class Price {
	public int cash; //cash cost
	public int gold; //gold cost
}
