using UnityEngine;

/// <summary>
/// Sits on "spawmissile" and counts the missiles collected.
/// </summary>
// The name is the one Drive calls it by.
#pragma warning disable CS8981
public class shoot : MonoBehaviour {
	public int MyBullet;
}
