using UnityEngine;

/// <summary>
/// The loading scene goes straight on to PlayArea. It doesn't wait on time, because timeScale is
/// still 0 when the menus were reached from a game.
/// </summary>
public class LoadingScript : MonoBehaviour {

	void Start () {
		Application.LoadLevel ("PlayArea");
	}
}
