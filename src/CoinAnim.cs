using UnityEngine;

public class CoinAnim : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Turns 10 degrees per frame, so spin speed depends on frame rate.
		transform.Rotate (0, 0, 10);
	}
}
