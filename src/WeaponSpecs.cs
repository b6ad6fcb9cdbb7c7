using UnityEngine;

/// <summary>
/// Per-weapon default stats and per-level upgrade values for damage, accuracy, zoom, clip size and
/// thermal.
/// </summary>
public class WeaponSpecs : MonoBehaviour {
	public float DefaultDamage;
	public float DefaultAccuracy;
	public float DefaultZoom;
	public float DefaultClipSize;
	/// <summary>
	/// Zero means no thermal unless an upgrade level adds it.
	/// </summary>
	public float DefaultThermal=0;

	public float[] DamageUpgrade;
	public float[] AccuracyUpgrade;
	public float[] ZoomUpgrade;
	public float[] ClipSizeUpgrade;
	public float[] ThermalUpgrade;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
