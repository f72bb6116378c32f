using UnityEngine;

/// <summary>
/// Holds only the tNum value; Start does nothing.
/// </summary>
public class ScoreHit : MonoBehaviour {

	public int tNum;

	// Use this for initialization
	void Start () {
	}

}
