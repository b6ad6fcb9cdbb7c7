/*
 * Tracks whether this spot is taken: Occupy and Release set a flag that IsOccupied reads.
 */
using UnityEngine;

public class Spot : MonoBehaviour {

	public bool occupied_;

	void Start () {
		occupied_ = false;
		
	}

	public void Occupy()
	{
		occupied_ = true;
	}

	public void Release()
	{
		occupied_ = false;
	}

	public bool IsOccupied()
	{
		return occupied_;
	}
}
