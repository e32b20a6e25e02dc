/*
 * Streams road pieces ahead of the player's car. Start places the first RoadObj1 at z 0 and finds
 * the car object chosen in PlayerPrefs. FixedUpdate calls SpawnRoad whenever the car passes 3000
 * units beyond the newest piece. SpawnRoad cycles through three road prefabs at 4165-unit spacing
 * and keeps only the two newest pieces alive.
 */
using UnityEngine;
using System.Collections;

public class Path : MonoBehaviour {
	
	public GameObject RoadObj1;
	public GameObject RoadObj2;
	public GameObject RoadObj3;
	Transform CarObj;
	/// <summary>
	/// Starts at 1, so the first spawned piece is RoadObj2, then RoadObj3, after which it resets to
	/// 0 and the next increment gives RoadObj1.
	/// </summary>
	int PathCount=1;
	/// <summary>
	/// Z of the newest piece, starting at 0.
	/// </summary>
	long Zpos;
	ArrayList myArrayList = new ArrayList();
	void Start () {
		
		Vector3 pos2 = new Vector3 (0, 0, Zpos);
		GameObject Clone=Instantiate(RoadObj1, pos2, Quaternion.Euler(0,0,0)) as GameObject;
		myArrayList.Add (Clone);
		
		// Values 0 to 3 pick the objects named 1 to 4, and any other value picks 5. An unset key
		// reads as 0.
		int selectedCar=PlayerPrefs.GetInt ("carSelected111");
		
		if (selectedCar == 0) {
			CarObj = GameObject.Find ("1").transform;
		}
		else if (selectedCar == 1) {
			CarObj = GameObject.Find ("2").transform;
		}
		else if (selectedCar == 2) {
			CarObj = GameObject.Find ("3").transform;
		}
		else if (selectedCar == 3) {
			CarObj = GameObject.Find ("4").transform;
		}
		else {
			CarObj = GameObject.Find ("5").transform;
		}
		
	}
	void FixedUpdate () 
	{	
		// Example: with Zpos at 4165, a car past z 7165 triggers the next piece at 8330.
		if (CarObj.transform.position.z > Zpos + 3000) 
		{
			SpawnRoad ();
		}	
	}
	void SpawnRoad ()
	{
		
		Zpos += 4165;
		PathCount ++;
		if (PathCount == 1) {
			Vector3 pos2 = new Vector3 (0, 0, Zpos);
			GameObject Clone=Instantiate(RoadObj1, pos2, Quaternion.Euler(0,0,0)) as GameObject;
			myArrayList.Add (Clone);
		}
		else if (PathCount == 2)  {
			Vector3 pos2 = new Vector3 (0, 0, Zpos);
			GameObject Clone=Instantiate(RoadObj2, pos2, Quaternion.Euler(0,0,0)) as GameObject;
			myArrayList.Add (Clone);
		}
		else {
			Vector3 pos2 = new Vector3 (0, 0, Zpos);
			GameObject Clone=Instantiate(RoadObj3, pos2, Quaternion.Euler(0,0,0)) as GameObject;
			myArrayList.Add (Clone);
			PathCount=0;
		}
		// After the first spawn the list holds two pieces. Each later spawn adds a third, so the
		// oldest is destroyed and removed, leaving two.
		if (myArrayList.Count > 2) {
			GameObject Clone = (GameObject)myArrayList [0];
			Destroy (Clone);
			myArrayList.RemoveAt (0);
		}
		
		
	}
	
}
