using UnityEngine;

/// <summary>
/// A traffic vehicle. givePoint is 1 while it can still be credited as an overtake.
/// </summary>
public class AutoEnemy : MonoBehaviour {
	public int givePoint = 1;
}
