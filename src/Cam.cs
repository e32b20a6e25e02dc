/*
 * Runs a countdown and a follow camera for the driving scene: Start freezes time, enables the car
 * chosen by the saved "carSelected111" value and targets it, then a real-time coroutine shows two
 * number textures a second apart before restoring time, showing the menu and starting the engine
 * sound unless "soundImage" is 1. Each frame the camera sits at a fixed height level with the
 * target's z, with x locked to 100 when the car's Drive.g is 20.
 */
using UnityEngine;
using System.Collections;

public class Cam : MonoBehaviour {

	private Transform target;
	public float height = 5f;
	public float distance;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	public UnityEngine.UI.RawImage TimerUse;
	public Texture Number1;
	public Texture Number2;
	public Canvas menu;
	public Canvas tilt;
	public GameObject selectedCar1;
	public GameObject selectedCar2;
	public GameObject selectedCar3;
	
	public float anglee;
	private int cameraView;
	// Use this for initialization
	void Start () {
		anglee = 0f;
		menu.enabled = false;
		tilt.enabled = true;
		GameObject foo = GameObject.Find("forSound");
		BGSound sn = foo.GetComponent<BGSound>();
		sn.CarEngineStop();

		StartCoroutine("StartTimer");
		// Timescale 0 stalls scaled-time waits, so the countdown waits on realtimeSinceStartup
		// through WaitForRealSeconds instead of WaitForSeconds.
		Time.timeScale = 0;
		// 0 selects object "1", 1 selects "2", and any other value selects "3".
		int selectedCar =  PlayerPrefs.GetInt("carSelected111");
		if(selectedCar == 0){
			selectedCar1.active = true;
			selectedCar2.active = false;
			selectedCar3.active = false;
			target = GameObject.Find ("1").transform;
		}else if(selectedCar == 1){
			selectedCar1.active = false;
			selectedCar2.active = true;
			selectedCar3.active = false;
			target = GameObject.Find("2").transform;
		}else{
			selectedCar1.active = false;
			selectedCar2.active = false;
			selectedCar3.active = true;
			target = GameObject.Find("3").transform;
		}

		

	}
	
	// Update is called once per frame
	void Update () {
		// Started anew each frame; since WaitForSeconds runs on scaled time, the tilt canvas hides
		// two seconds after the countdown restores timeScale.
		StartCoroutine ("tilticon");
		if (!target)
			return;
		Drive drive = target.GetComponent<Drive>();
		cameraView = drive.g;
		if (cameraView == 20) {
			transform.position = new Vector3 (100, height, target.position.z);
		} else {
			transform.position = new Vector3 (target.position.x, height, target.position.z);
		}
		// The offset is along world z, so the camera sits behind in world space regardless of
		// which way the car faces.
		transform.position -= Vector3.forward * distance;
	}

	IEnumerator StartTimer()
	{
		
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (1));
		TimerUse.texture = Number2;
		
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (1));
		TimerUse.texture = Number1;
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (1));
		
		TimerUse.enabled = false;
		StopCoroutine ("StartTimer");
		Time.timeScale = 1;

		menu.enabled = true;

		GameObject foo = GameObject.Find("forSound");
		BGSound sn = foo.GetComponent<BGSound>();
		int soundImage = PlayerPrefs.GetInt ("soundImage");
		if (soundImage == 1) {

		} else {
			sn.CarEngineStart ();
		}
	}
	IEnumerator tilticon(){
		yield return new WaitForSeconds(2);
		tilt.enabled = false;
	}
	public static class CoroutineUtil {
		public static IEnumerator WaitForRealSeconds(float time) {
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + time) {
				yield return null;
			}
		}
	}

}
