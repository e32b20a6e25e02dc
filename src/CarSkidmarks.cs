using UnityEngine;

/// <summary>
/// On a rear wheel: its skid mark trail shows while the wheel touches the road.
/// </summary>
public class CarSkidmarks : MonoBehaviour {

	public void collision1 () {
		GetComponent<TrailRenderer> ().enabled = true;
	}

	public void notCollision1 () {
		GetComponent<TrailRenderer> ().enabled = false;
	}
}
