/*
 * Keeps one audio object alive across scene loads and exposes play and stop wrappers for its music
 * and effect sources, which other scripts reach by finding the "forSound" object or through
 * Instance. Engine sound is a blend of four looping sources whose pitch and volume Update derives
 * from CurentSpeed relative to MAXSPEED, only between CarEngineStart and the next CarEngineStop.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {

	public AudioSource sound1;
	private static BGSound instance = null;
	public static BGSound Instance
	{
		get { return instance; }
	}
	void Awake()
	{
		// A later copy destroys its own object and returns, so it never reaches DontDestroyOnLoad
		// and the first instance stays.
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	void Start () {
		Social.localUser.Authenticate((bool success) => {
			if (success) {
			}
		});
		// Engine sources begin with Doppler off; CarEngineStart turns it on and CarEngineStop
		// turns it back off.
		HighAcc.minDistance = 5;
		LowAcc.minDistance = 5;
		HighDicc.minDistance = 5;
		LowDicc.minDistance = 5;
		
		HighAcc.dopplerLevel = 0;
		LowAcc.dopplerLevel = 0;
		HighDicc.dopplerLevel = 0;
		LowDicc.dopplerLevel = 0;
	}
	public AudioSource BTSound;
	public AudioSource playarea;
	public AudioSource missile;
	public AudioSource miss;
	public AudioSource blastt;
	public AudioSource coin;
	public AudioSource brake;
	public float CurentSpeed = 20;
	
	public AudioSource HighAcc;
	public AudioSource LowAcc;
	public AudioSource HighDicc;
	public AudioSource LowDicc;
	bool EngineSoundOnOff;
	public bool IsACCELARATING;
	


	int MAXSPEED = 80;
	

	// Update is called once per frame
	void Update () {
		if(EngineSoundOnOff == true){
			// At CurentSpeed 20 and MAXSPEED 80 the low sources get pitch 1.25, the high ones
			// 0.25, HighAcc volume 0.25 and HighDicc 0.75.
			LowAcc.pitch = CurentSpeed/MAXSPEED*5;
			LowDicc.pitch = CurentSpeed/MAXSPEED*5;
			HighAcc.pitch = CurentSpeed/MAXSPEED;
			HighDicc.pitch = CurentSpeed/MAXSPEED;
			
			HighAcc.volume = CurentSpeed/MAXSPEED;
			HighDicc.volume = 1 -(CurentSpeed/MAXSPEED);
			
			// Fires only from CurentSpeed 96 up (96/80*5 = 6), and then LowAcc pitch is set to 5.
			if(CurentSpeed/MAXSPEED*5 >= 6){
				LowAcc.pitch = 5;
			}
			
			if(IsACCELARATING == true){
				// MAXSPEED/5 is integer division, giving 16; at CurentSpeed 8 both low sources get
				// volume 0.5, and above 16 the last volumes set stay.
				if(CurentSpeed <= MAXSPEED/5){
					LowAcc.volume =  (CurentSpeed/(MAXSPEED/5));
					LowDicc.volume = 1 - (CurentSpeed/(MAXSPEED/5));
					Debug.Log(CurentSpeed/(MAXSPEED/5));
				}
			}else{
				// Off the throttle, both low sources sit at 0.9 while the tagged car's
				// Drive.MinSpeed is 20 and are silenced otherwise.
				GameObject car = GameObject.FindWithTag("car");
				Drive drive = car.GetComponent<Drive>();
				if(drive.MinSpeed == 20){
					LowAcc.volume = 0.9f;
					LowDicc.volume = 0.9f;
				}else{
					LowAcc.volume = 0;
					LowDicc.volume = 0f;
				}
			}
			
			
		}
			
	}
	void FixedUpdate(){
		
	}
	public void bgPlay(){
		sound1.Play();
	}
	public void bgStop(){
		sound1.Stop();
	}
		
	public void playAreaPlay(){
		playarea.Play();
	}
	public void playAreaStop(){
		playarea.Stop();
	}

	public void BTEffect(){
		BTSound.Play();
	}
	public void CarEngineStart(){
		HighAcc.dopplerLevel = 1;
		LowAcc.dopplerLevel = 1;
		HighDicc.dopplerLevel = 1;
		LowDicc.dopplerLevel = 1;
		
		HighAcc.Play();
		LowAcc.Play();
		HighDicc.Play();
		LowDicc.Play();
		
		EngineSoundOnOff = true;
	}
	public void CarEngineStop(){
		HighAcc.dopplerLevel = 0;
		LowAcc.dopplerLevel = 0;
		HighDicc.dopplerLevel = 0;
		LowDicc.dopplerLevel = 0;
		
		
		HighAcc.Stop();
		LowAcc.Stop();
		HighDicc.Stop();
		LowDicc.Stop();
		
		
		EngineSoundOnOff = false;
	}
	public void missiledown(){
		missile.Play();
	}
	public void missileup(){
		missile.Stop();
	}
	public void misss(){
		miss.Play();
	}
	public void misssoff(){
		miss.Stop();
	}
	public void blast(){
		blastt.Play();
	}
	public void blastoff(){
		blastt.Stop();
	}
	public void coinon(){
		coin.Play();
	}
	public void coinoff(){
		coin.Stop();
	}
	public void brakeon(){
		brake.Play();
	}
	public void brakeoff(){
		brake.Stop();
	}
}
