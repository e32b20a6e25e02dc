/*
 * Runs the player's car in an endless road game. Each frame, Update moves a Rigidbody forward and
 * steers it by device tilt or by buttons and arrow keys within an x range of -2.25 to 3.25. It
 * also recycles traffic, coins and pickups that fall behind, and moves road pieces ahead. The
 * score is built from coins, distance, time above speed 40, overtakes seen by side raycasts, and
 * totalhit, and a new high score is saved to PlayerPrefs. Hitting a tagged obstacle hides and
 * freezes the car, shakes the camera, pauses time and fills in the game-over menu. UI buttons call
 * the public methods for braking, steering, firing, pausing, loading scenes, camera views and the
 * sound and tilt toggles, and most of them keep their state in PlayerPrefs and reach the shared
 * BGSound on the "forSound" object.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Drive : MonoBehaviour {
	public GameObject BulletPosition;
	public GameObject BulletPosition2;
	public GameObject MyMisile;
	public Canvas option;
	public RawImage r11;
	public RawImage r22;
	public Texture volOnIcons;
	public Texture volOffIcons;
	public Texture twovolOnIcons;
	public Texture twovolOffIcons;
	public RawImage r33;
	public RawImage r44;
	public Texture tiltOnIcon; 
	public Texture tiltOffIcon; 
	public Texture arrowOnIcon; 
	public Texture arrowOffIcon;
	/// <summary>
	/// Camera view state for cameraset, which moves it through the cycle 0 → 2 → 1 → 3 → 0 on each
	/// call and picks the height and distance for the view it leaves.
	/// </summary>
	public int g; 
	private float createDistMin=79;
	private float createDistMax=220;
	/// <summary>
	/// Z threshold for TrackChange; each time the car passes it, it grows by 198.6 and one road
	/// piece is moved ahead.
	/// </summary>
	private float Track_POS=238.0f;
	/// <summary>
	/// Raised by 4 for each "wall" trigger the car enters.
	/// </summary>
	public int  bulletss=4;
	public Transform main;
	public Rigidbody rb;
	public Text speed_txtobj;
	public Text dist_txtobj;
	public Text coin_txtobj;
	public Text score_txtobj;
	public GameObject Coin_Prefab;
	public Canvas GameOverMenu;
	public Canvas ScreenMenu;
	public Canvas pushMenu;
	public RawImage LeftBT;
	public RawImage RightBT;
	public RawImage LightBT;

	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	public GameObject Truck5;
	/// <summary>
	/// Rewritten for every recycled object as the car's z plus a random lead, then used as the base
	/// z for that object's new spot.
	/// </summary>
	private float LastCarZ;
	/// <summary>
	/// Yaw in degrees for button steering; it moves 0.8 per frame and resets to 0 when no key is
	/// held or the car hits an edge.
	/// </summary>
	public float CAR_ROTATION=0;
	private bool GasOn=false;
	public bool BrakeOn=false;
	/// <summary>
	/// Set by the on-screen buttons; pressing one side clears the other, so at most one is true
	/// after a press.
	/// </summary>
	public bool LeftCheck=false,RightCheck=false;
	private float MySpeed;
	private float clangTemp;
	private int random;
	private long CoinAmount=0;
	private long scoreamt=0;
	private float MyDist=0;
	/// <summary>
	/// Read from PlayerPrefs "PlayerMode"; a value of 3 makes gameOverMenu return before it shows
	/// stats or banks coins.
	/// </summary>
	private int WayMode;
	/// <summary>
	/// Overwritten every frame in RunCar from the chosen car, so this starting value only holds
	/// until the first Update.
	/// </summary>
	private float SpeedLimit=40;
	public float MinSpeed=10;
	public RawImage r1;
	public RawImage r2;
	public RawImage r3;
	public RawImage r4;
	public RawImage r5;
	public RawImage r6;
	public Text YourScore;
	public Text DistanceT1;
	public Text OvertakeT2;
	public Text SpeedT3;
	public Text coisT4;
	public Text kill;
	public Text TotalDistanceT1;
	public Text TotalOvertakeT2;
	public Text TotalSpeedT3;
	public Text TotalcoisT4;
	public Text Totalkills;
	public Text Finalscore;
	public Animator animCoin; 
	public Animation coin;
	private GameObject theenemy;
	private Vector3 direction;
	private Vector3 direction1;
	private RaycastHit hit;
	private RaycastHit hit1;
	public float MyTotalScore;
	/// <summary>
	/// Grows by 0.01 per frame while speed is above 40, so it depends on frame rate: 10 s at 60 fps
	/// adds 6.0.
	/// </summary>
	private float SpeedUpCount=0;
	private float OppositeCount=0;	
	/// <summary>
	/// Counts traffic passed alongside, as found by setRayCastPoint.
	/// </summary>
	public int overTake=0;
	/// <summary>
	/// World distance divided by 2000, shown as kilometres and used in scoring.
	/// </summary>
	private float distanceTravelled=0;
	private Vector3 LastPos;
	public long totalhit=0;
	public Text totalhit_txt;
	public GameObject PATH_1;
	public GameObject PATH_2;
	public GameObject PATH_3;
	/// <summary>
	/// Which of the three road pieces moves next; it runs 1, 2, 3, 1, …
	/// </summary>
	private int CURENT_TRACK=0;
	private int firetime=0;
	public GameObject missile_pref;
	GameObject newbulet;
	GameObject newbulet1;
	public bool yesleft=false;
	/// <summary>
	/// Set by the first obstacle hit so later contacts during the crash sequence are ignored.
	/// </summary>
	private bool Crashed=false;

	/// <summary>
	/// Hides the banner ad when an object named "forADD" exists; with no such object, no ad call is
	/// made.
	/// </summary>
	void Awake()
	{
		GameObject forADD = GameObject.Find("forADD");
		
		if(forADD)
		{
			GoogleMobileAdsDemoScript ads=forADD.GetComponent<GoogleMobileAdsDemoScript>();
			ads.HideBannerAds();
			
		}
	}
	
	// Use this for initialization
	void Start () {
		
		// FTilt is 0 on first launch. Because control123 also reads 0 then, tiltOnOff turns tilt
		// on, and the lines after it store the same values again.
		int tiltStatus = PlayerPrefs.GetInt("FTilt");
		if( tiltStatus == 0 ) {
			tiltOnOff();
			PlayerPrefs.SetInt("FTilt", 1);
			PlayerPrefs.SetInt("control123", 1);
			PlayerPrefs.SetInt("tildImage", 0);
		}
		
		// allTild is set by tiltOnOff, so later runs redraw the tilt/arrow icons from the saved
		// tildImage.
		int getAllTild = PlayerPrefs.GetInt("allTild");
		if( getAllTild == 1 ) {
			tiltOnOff2();
		}
		
		// On first launch sound1 reads 0, so soundOnOff takes its mute branch and shows the off
		// icons, and then these lines write sound1 and soundImage back to on. soundOnOff2 below
		// then redraws the icons and restarts the background sound from soundImage.
		int soundStatus = PlayerPrefs.GetInt("FCheck");
		if( soundStatus == 0 ) {
			
			soundOnOff();
			PlayerPrefs.SetInt("FCheck", 50);
			PlayerPrefs.SetInt("sound1", 0);
			PlayerPrefs.SetInt("soundImage", 0);
		}
		int allSoundStatus = PlayerPrefs.GetInt("allSound");
		if( allSoundStatus == 1 ) {
			soundOnOff2();
		}
		
		// The canvases are hidden here, so only ScreenMenu shows until a pause, options or crash.
		WayMode = PlayerPrefs.GetInt("PlayerMode");
		rb=GetComponent<Rigidbody>();		
		LastPos=transform.position;
		ScreenMenu = ScreenMenu.GetComponent<Canvas>();
		GameOverMenu = GameOverMenu.GetComponent<Canvas>();	
		option = option.GetComponent<Canvas>();			
		GameOverMenu.enabled = false;
		pushMenu.enabled = false;
		option.enabled = false;
		
		// Places the five traffic prefabs 20 to 200 units ahead; DestroyEnemyCar later reuses
		// their clones by name instead of making new ones.
		Instantiate(Truck1, new Vector3 (-2.2f,6.119f, transform.position.z+20),Quaternion.Euler(0,0,0));
		Instantiate(Truck2, new Vector3 (-1.0f,6.118f, transform.position.z+60),Quaternion.Euler(0,0,0));
		Instantiate(Truck3, new Vector3 (1.0f ,5.781f, transform.position.z+100),Quaternion.Euler(0,0,0));
		Instantiate(Truck4, new Vector3 (3.0f ,5.819f , transform.position.z+200),Quaternion.Euler(0,0,0));
		Instantiate(Truck5, new Vector3 (2.0f,6.118f, transform.position.z+150),Quaternion.Euler(0,0,0));	
		// Both spawners loop forever on scaled time, so they stop while timeScale is 0 and end
		// only when the object is destroyed.
		StartCoroutine(SpawnCoin());
		StartCoroutine(SpawnMissile());
		volumeTexture1();

	}

	public void OnGasDown() {
	}
	public void OnGasUp() {
	}
	
	/// <summary>
	/// BrakeOn is read by RunCar, which removes 0.6 speed per frame while it is set.
	/// </summary>
	public void OnBrakeDown() {
		
		GameObject new1 = GameObject.Find("forSound");
		BGSound SC = new1.GetComponent<BGSound>();
		SC.brakeon();
		
		BrakeOn=true;
	}
	
	public void OnBrakeUp() {	
		GameObject new1 = GameObject.Find("forSound");
		BGSound SC = new1.GetComponent<BGSound>();
		SC.brakeoff();
		
		BrakeOn=false;
	}
	
	public void OnHeadLightDown() {
		
	}
	
	public void OnHeadLightUp() {
		
	}
	
	/// <summary>
	/// Unity calls this for a click on this object's collider; touches are handled separately in
	/// Update.
	/// </summary>
	public void OnMouseDown() {
		GasOn=true;
	}
	public void OnMouseUp() {
		GasOn=false;
	}
	// Update is called once per frame
	void Update () {
		// SpeedCheckCount reads the velocity before RunCar changes it. Recycling and track moves
		// follow, so they use this frame's position.
		SpeedCheckCount();
		RunCar();
		DestroyEnemyCar();
		DestroyCoin();
		DestroyMissile();
		TrackChange();
		// A new touch gives gas only when no UI element is selected, so pressing a button does not
		// also accelerate. A touch that ends stops gas only when it was the last finger down.
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				if (EventSystem.current.currentSelectedGameObject == null) 
				{ GasOn=true; }

				}
			if (touch.phase == TouchPhase.Ended) {
				if (Input.touchCount == 1) 
				{ GasOn=false; }
				
			}
		}

		// control123 == 1 selects tilt steering and hides the left/right buttons; any other value
		// uses the buttons and arrow keys.
		int tiltControl = PlayerPrefs.GetInt("control123");
		float min_x = 0.0f;
		float max_x = 0.0f;
		if(tiltControl == 1){

			min_x = -2.25f;
			max_x = 3.25f;
			LeftBT.enabled=false;RightBT.enabled=false;

			Vector3 position=rb.position;
			float posx=transform.position.x;
			Vector3 dir = Input.acceleration;
			// Sideways tilt becomes yaw: dir.x 0.1 gives 7°. Beyond ±5° the car counts as turning
			// (yesleft).
			float yaw=(dir.x * 70);
			if (yaw<-5 || yaw>5)
			{
				yesleft=true;
			}
			else{
				yesleft=false;
			}
			if (posx >min_x && posx <max_x)
			{
				if (posx<=min_x)
				{
					
					if (yaw<0)
					{yaw=0;}
				}
				else if (posx>=max_x)
				{
					if (yaw>0)
					{yaw=0;}
				}
				
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(0, yaw,0), 10 * Time.deltaTime);
			}else{
				// Outside the range, yaw that points further out is set to 0, so the car only
				// straightens or turns back in.
				if (posx<=min_x)
				{
					
					if (yaw<0)
					{yaw=0;}
				}
				else if (posx>=max_x)
				{
					if (yaw>0)
					{yaw=0;}
				}
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(0, yaw,0), 10 * Time.deltaTime);
			}
			
			// Past an edge, x is eased back a fraction of 10·deltaTime toward that edge each frame
			// instead of snapping.
			if (posx<min_x)
			{
				posx = min_x;
				position.x =  Mathf.Lerp(position.x, posx,10 *Time.deltaTime);	
				rb.position = position;
			}
			if (posx>max_x)
			{
				posx = max_x;
				position.x =  Mathf.Lerp(position.x, posx,10 *Time.deltaTime);	
				rb.position = position;
			}
		}
		else{

			min_x = -2.25f;
			max_x = 3.25f;



			// The brake button is found by its hierarchy path every frame in button mode, and its
			// pivot is moved.
			GameObject brakeButton = GameObject.Find("/ScreenMenu/BT_Brake");
			RawImage BrakeBT = brakeButton.GetComponent<RawImage>();

			BrakeBT.rectTransform.pivot = new Vector2(-1,0.2f);

			if (LeftCheck || Input.GetKey("left")) {
				Vector3 position=rb.position;
				float posx=transform.position.x;
				// Each frame targets 0.2 further left, and the Lerp at 0.8 covers most of that
				// step: x 1.0 targets 0.8 and lands on 0.84.
				posx = transform.position.x- 0.2f;
				if (posx<min_x)
				{posx=min_x;

					// At the edge the lean resets and the car loses 0.5 speed every frame it keeps
					// pushing outward, down to MinSpeed.
					CAR_ROTATION =  0 ;
					float temp=Math.Max(MySpeed-0.5f,MinSpeed);
					rb.velocity=rb.velocity.normalized*temp;

				}
								
				position.x =  Mathf.Lerp(position.x, posx,0.8f);
				rb.position = position;
				
				
				// Steps of 0.8 from 0 reach -9.6 after 12 frames, and one more step gives -10.4,
				// so the lean stops just past -10.
				if (CAR_ROTATION >-10 )
				{
					CAR_ROTATION -= 0.8f;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(0, CAR_ROTATION,0), 10 * Time.deltaTime);
				}
			}else if (RightCheck || Input.GetKey("right")) {
				Vector3 position=rb.position;
				float posx=transform.position.x;
				posx = transform.position.x+ 0.2f;
				// At the right edge x is set to max_x at once, the lean is cleared and speed drops
				// 0.5 per frame, down to MinSpeed.
				if (posx>max_x){
					posx=max_x;
					position.x =  Mathf.Lerp(position.x, posx,1);
					rb.position = position;
					CAR_ROTATION =  0 ;		
					float temp=Math.Max(MySpeed-0.5f,MinSpeed);
					rb.velocity=rb.velocity.normalized*temp;
				}

				position.x =  Mathf.Lerp(position.x, posx,0.8f);

				if (CAR_ROTATION<10)
				{
					CAR_ROTATION += 0.8f;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(0, CAR_ROTATION,0), 10 * Time.deltaTime);
				}
				rb.position = position;
			}else{
				Vector3 position=rb.position;
				float posx=transform.position.x;
				// With no steering input an out-of-range x is pulled back and slowed, and the
				// rotation eases back to straight.
				if (posx<min_x)
				{posx=min_x;

					float temp=Math.Max(MySpeed-0.5f,MinSpeed);
					rb.velocity=rb.velocity.normalized*temp;
				}
				if (posx>max_x)
				{posx=max_x;

					float temp=Math.Max(MySpeed-0.5f,MinSpeed);
					rb.velocity=rb.velocity.normalized*temp;
				}

				position.x =  Mathf.Lerp(position.x, posx,0.8f);
				rb.position = position;
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(0, 0,0), 10 * Time.deltaTime);
				CAR_ROTATION =  0 ;

			}
		}

		// MyDist only follows distanceTravelled once it is more than 0.01 ahead, so the scored
		// distance trails by up to 0.01.
		if (MyDist+0.01<distanceTravelled && distanceTravelled>0)
		{
			MyDist=distanceTravelled;
		}

					// The score is recomputed and saved every frame, before this frame's overtakes
					// are counted.
					calculationYourScore();
			setRayCastPoint();
	
	}

	public void calculationYourScore()
	{

		// Worked example: 3 coins, MyDist 1.25, SpeedUpCount 2.0, 4 overtakes and 1 hit give 33 +
		// 25 + 16 + 20 + 11 = 105.
		MyTotalScore=(CoinAmount*11)+((int)(MyDist*20)) +((int)(SpeedUpCount*8))+(overTake*5)+totalhit*11;
		
		score_txtobj.text=""+MyTotalScore; 

		// highScore defaults to 0 when absent, so the first positive score is stored.
		float getHighScore =PlayerPrefs.GetFloat("highScore");
		if(getHighScore < MyTotalScore){
			PlayerPrefs.SetFloat ("highScore", MyTotalScore);
		}
	}

	public void setRayCastPoint()
	{
		
		// Casts 3-unit rays to the car's local left and right. An "Enemy" whose AutoEnemy still
		// has givePoint 1 adds one overtake and plays the coin animation.
		direction=transform.TransformDirection(Vector3.left);
		direction1=transform.TransformDirection(Vector3.right);
		
    	Debug.DrawRay(transform.position,direction*3,Color.red);
    	Debug.DrawRay(transform.position,direction1*3,Color.red);

		if(Physics.Raycast(transform.position,direction,out hit,3)){
			if(hit.collider.gameObject.tag=="Enemy"){
				AutoEnemy eScript = hit.collider.gameObject.GetComponent<AutoEnemy>();

				if (eScript)
				{
				if (eScript.givePoint==1)
				{
				    
					animCoin.Play(0);
					overTake++;
					// Clearing givePoint keeps that AutoEnemy from being credited again until
					// DestroyEnemyCar moves it ahead.
					eScript.givePoint=0;
				}
				}
			}
		}

		if(Physics.Raycast(transform.position,direction1,out hit,3)){
			if(hit.collider.gameObject.tag=="Enemy"){		
				
				AutoEnemy eScript = hit.collider.gameObject.GetComponent<AutoEnemy>();

				if (eScript)
				{
				if (eScript.givePoint==1)
				{
					animCoin.Play(0);
					overTake++;
					eScript.givePoint=0;
				}
				}
			}
		}
	}
	void SpeedCheckCount()
	{

		// Counts time spent above speed 40, whatever the car's SpeedLimit.
		float speed=rb.velocity.magnitude;
		
		if (speed> 40)
		{
			SpeedUpCount=SpeedUpCount+0.01f;
		}
	}










	/// <summary>
	/// The UI calls leftMove/RightMove on press and the …UP methods on release; Update reads the
	/// flags each frame.
	/// </summary>
	public void leftMove() {		
		LeftCheck=true;
		RightCheck=false;
	}
	public void leftMoveUP() {
		LeftCheck=false;
	}
	
	
	public void RightMove() {		
		RightCheck=true;
		LeftCheck=false;
	}
	public void RightMoveUP() {
		RightCheck=false;
	}
	void RunCar()
	{
		// The sound gets last frame's speed, because MySpeed is refreshed from the Rigidbody only
		// on the next line.
		GameObject new1 = GameObject.Find("forSound");
		BGSound SC = new1.GetComponent<BGSound>();
		SC.CurentSpeed=MySpeed;
		SC.IsACCELARATING = GasOn || Input.GetKey("up");
		
		MySpeed=rb.velocity.magnitude;
		
		
		// Car 0 is capped at 40, car 1 at 60, and any other value at 80; MinSpeed is 10 for all of
		// them.
		int carSelect = PlayerPrefs.GetInt("carSelected111");
		if(carSelect == 0) {
			MinSpeed=10;
			SpeedLimit=40;
		}
		else if(carSelect ==1){
			MinSpeed=10;
			SpeedLimit=60;
		}
		else {
			MinSpeed=10;
			SpeedLimit=80;
		}


		int soundStatus = PlayerPrefs.GetInt("sound1");
		if( soundStatus == 0 ) {
			SC.CurentSpeed=MySpeed;
		}




		// Gas multiplies velocity by 1.007 per frame. The cap checks the speed from before this
		// multiply, so at exactly 40 with limit 40 the car reaches 40.28 and is clamped on the
		// next frame.
		if (GasOn ||(Input.GetKey("up")))
		{		
			
			rb.velocity = rb.velocity*1.007f;
			if (MySpeed> SpeedLimit)
			{
				rb.velocity=rb.velocity.normalized*SpeedLimit;
			}
			
		}  else {
			
			// With no gas the car loses 0.3 per frame above 10, and at or below 10 it is set to
			// MinSpeed.
			if (MySpeed>10)
			{
				float temp=MySpeed-0.3f;
				rb.velocity=rb.velocity.normalized*temp;
			}else{
				rb.velocity=rb.velocity.normalized*MinSpeed;
			}
			
		}
		
		// The brake runs after the gas or coast step, so both can change speed in the same frame.
		if (BrakeOn || (Input.GetKey("down"))) {
			if (MySpeed>MinSpeed)
			{
				float temp=MySpeed-0.6f;
				rb.velocity=rb.velocity.normalized*temp;
			}else{
				rb.velocity=rb.velocity.normalized*MinSpeed;
			}
			
		}
		// A constant push of 10 along world z is added every frame, on top of the speed set above.
		Vector3 runforce=new Vector3(0,0,10);
		rb.AddForce(runforce);
		
		// Shown speed is the rounded speed times 4: 12.6 rounds to 13 and shows 52.
		int speedValue=((int)Mathf.Round(MySpeed)*4);
		speed_txtobj.text = ""+speedValue;
		
		// Adds the distance moved since last frame, divided by 2000, and shows it with one decimal
		// as KM.
		distanceTravelled=distanceTravelled+(Vector3.Distance(transform.position, LastPos)/2000);
		LastPos=transform.position;
		
		
		dist_txtobj.text = distanceTravelled.ToString("0.0") + " KM";
	}

	/// <summary>
	/// Moves "Enemy" objects more than 20 behind, or over 800 ahead, to a random x and a new z
	/// ahead, and sets givePoint back to 1 so they can be overtaken again.
	/// </summary>
	void DestroyEnemyCar(){
		GameObject[] enemy = GameObject.FindGameObjectsWithTag("Enemy");	
		foreach(GameObject en in enemy)
		{
			// The int overload of Random.Range gives 80 to 149, and a new lead is drawn for each
			// object.
			float randomAhead=UnityEngine.Random.Range(80,150);

			LastCarZ=transform.position.z+randomAhead;

			float distn=transform.position.z - en.transform.position.z;
			if(distn>20  || (en.transform.position.z - transform.position.z)>800)
			{

				float posx_Enemy=UnityEngine.Random.Range(-2.28f,3.28f);
				en.GetComponent<AutoEnemy>().givePoint=1;
				// Only clones named truck1, truck2, car1 and car2 get a new spot; each name adds
				// its own extra lead so they spread out.
				if(en.gameObject.name == "truck1(Clone)") {
					en.transform.position=new Vector3(posx_Enemy , 6.119f , LastCarZ+80);
				}
				if(en.gameObject.name == "truck2(Clone)") {
					en.transform.position=new Vector3(posx_Enemy ,6.118f, LastCarZ+130);
				}
				if(en.gameObject.name == "car1(Clone)") {
					en.transform.position=new Vector3(posx_Enemy ,5.781f, LastCarZ+160);
				}
				if(en.gameObject.name == "car2(Clone)") {
					en.transform.position=new Vector3(posx_Enemy ,5.819f, LastCarZ+190);
				}
			}
		}
	}
	
	/// <summary>
	/// DestroyWreck, DestroyBus and DestroyCar treat their tags alike: an object more than 500
	/// behind or 3000 ahead is moved to a fixed x and y far ahead.
	/// </summary>
	void DestroyWreck(){
		GameObject[] enemy = GameObject.FindGameObjectsWithTag("wreck");	
		foreach(GameObject en in enemy)
		{
			float randomAhead=UnityEngine.Random.Range(300,400);
			
			LastCarZ=transform.position.z+randomAhead;
			
			float distn=transform.position.z - en.transform.position.z;
			if(distn>500  || (en.transform.position.z - transform.position.z)>3000 )
			{
				en.transform.position=new Vector3(223.0f ,17.30f, LastCarZ+1000);
			}
		}
	}
	
	void DestroyBus(){
		GameObject[] enemy = GameObject.FindGameObjectsWithTag("wreckbus");	
		foreach(GameObject en in enemy)
		{
			float randomAhead=UnityEngine.Random.Range(300,400);
			
			LastCarZ=transform.position.z+randomAhead;
			
			float distn=transform.position.z - en.transform.position.z;
			if(distn>500  || (en.transform.position.z - transform.position.z)>3000)
			{
				en.transform.position=new Vector3(79.0f ,15.20f, LastCarZ+2700);
			}
		}
	}
	
	void DestroyCar(){
		GameObject[] enemy = GameObject.FindGameObjectsWithTag("wreckcar");	
		foreach(GameObject en in enemy)
		{
			float randomAhead=UnityEngine.Random.Range(300,400);

			LastCarZ=transform.position.z+randomAhead;
			
			float distn=transform.position.z - en.transform.position.z;
			if(distn>500  || (en.transform.position.z - transform.position.z)>3000 )
			{
				en.transform.position=new Vector3(97.0f ,7.4f, LastCarZ+1700);
			}
		}
	}
	/// <summary>
	/// Coins more than 40 units behind the car are destroyed.
	/// </summary>
	void DestroyCoin(){
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		foreach(GameObject co in coins)
		{
			float distn1=transform.position.z - co.transform.position.z;
			if(distn1 >40)
			{
				Destroy(co);
			}
		}
	}
	
	void OnCollisionEnter(Collision col){
		// Only these tags crash the car; any other collision is ignored here.
		if (col.gameObject.tag=="Enemy"||col.gameObject.tag=="wreck"||col.gameObject.tag=="wreckbus"||col.gameObject.tag=="wreckcar"||col.gameObject.tag == "b11" || col.gameObject.tag == "c11" || col.gameObject.tag == "bug11") {
			// Only the first hit crashes the car, so the camera is pushed and the coins banked once.
			if (Crashed)
				return;
			Crashed=true;
			
			int soundStatus = PlayerPrefs.GetInt("sound1");
			if( soundStatus == 0 ) {
				GameObject new1 = GameObject.Find("forSound");
				BGSound SC = new1.GetComponent<BGSound>();
				SC.blast();	
			}
			
			// Hiding every child renderer makes the car vanish while the blast effect plays in its
			// place.
			Renderer[] components = gameObject.GetComponentsInChildren<Renderer>();	
			foreach (Renderer component in components) {
				component.enabled=false;
			}
			
			// The car keeps x movement but loses rotation and y/z movement, and main is fully
			// frozen.
			transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			transform.rigidbody.constraints |= RigidbodyConstraints.FreezePositionY;
			transform.rigidbody.constraints |= RigidbodyConstraints.FreezePositionZ;
			main.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			// The "blast" prefab must be in a Resources folder.
			var Effects = Resources.Load("blast") as GameObject;
			Instantiate(Effects,transform.position,Quaternion.Euler(0,0,0));
			StartCoroutine(camAnim());
			
		}
	}
	
	
	
	/// <summary>
	/// Moves the camera forward 0.5 every 0.2 s, ten times, so 5 units over 2 s. WaitForSeconds
	/// uses scaled time, so this only finishes while timeScale is above 0.
	/// </summary>
	IEnumerator camAnim(){
		float dealy=0.2f;
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		yield return new WaitForSeconds(dealy);
		main.position= new Vector3(main.position.x , main.position.y, main.position.z+0.5f);
		// Pausing time here also stops the spawner coroutines and this object's physics.
		Time.timeScale=0;
		GameOverMenu.enabled = true;
		ScreenMenu.enabled = false;
		gameOverMenu();

	}




	public void gameOverMenu()
	{
		// Shows an interstitial ad (showI) if the ad object exists, and stops the engine sound.
		GameObject forADD = GameObject.Find ("forADD");
		if (forADD)
		{

			GoogleMobileAdsDemoScript ads=	forADD.GetComponent<GoogleMobileAdsDemoScript>();
			ads.showI();
		}
		
		GameObject newA = GameObject.Find ("forSound");
		BGSound BGCS = 	newA.GetComponent<BGSound>();
		BGCS.CarEngineStop();



        // Game-over figures use their own weights: distance 2.3 gives 23, 7 coins give 35, 2 kills
        // give 20 and 3 overtakes give 150.
        float DistTemp=distanceTravelled*10;
        float speedTemp=SpeedUpCount*1;
		float coinTemp=CoinAmount*5;
		float killTemp=totalhit*10;
        float overtakeTemp=overTake*50;		

        // Mode 3 skips the stats and does not bank coins.
        if(WayMode==3)
		{
			return;
		}
		
		

		YourScore.text =MyTotalScore.ToString(); 
		
		DistanceT1.text = distanceTravelled.ToString("0.0"); 
		OvertakeT2.text = overTake.ToString("0"); 
		SpeedT3.text = SpeedUpCount.ToString("0");
		coisT4.text = CoinAmount.ToString(); 
		kill.text = totalhit.ToString();
		
		TotalDistanceT1.text =DistTemp.ToString("0");
		TotalOvertakeT2.text =overtakeTemp.ToString("0");
		TotalSpeedT3.text =speedTemp.ToString("0");
		TotalcoisT4.text = coinTemp.ToString("0");
		Totalkills.text = killTemp.ToString("0");
		// The final figure adds only the distance, speed and kill values.
		Finalscore.text = (DistTemp+speedTemp+killTemp).ToString("0");

		// The coin value (coins × 5) is added to the saved TotalMoney.
		float coinsAmt = PlayerPrefs.GetFloat("TotalMoney");
		float totalmoney=coinsAmt + coinTemp;
		PlayerPrefs.SetFloat("TotalMoney", totalmoney);
		
		
		
		
	}
	
	void OnTriggerEnter(Collider other){
		// A "wall" trigger adds 4 bullets and is destroyed.
		if (other.gameObject.CompareTag("wall"))
		{
			bulletss+=4;

			Destroy(other.gameObject);
		}


		// A "cube" pickup adds one to MyBullet on the "spawmissile" object's shoot component, with
		// a sound if it is on.
		if (other.gameObject.CompareTag("cube"))
		{
			int soundStatus = PlayerPrefs.GetInt("sound1");
			if( soundStatus == 0 ) {
				GameObject new1 = GameObject.Find("forSound");
				BGSound SC = new1.GetComponent<BGSound>();
				SC.coinon();
			}
			GameObject spawmissile = GameObject.Find("spawmissile");
			shoot shooter =	spawmissile.GetComponent<shoot>();
			shooter.MyBullet=shooter.MyBullet+1;

			Destroy(other.gameObject);
			
		}
		
		// A coin plays the "ttt" effect from Resources, adds one coin and updates the coin text.
		if (other.gameObject.tag == "Coin" ) {
			var Effects = Resources.Load("ttt") as GameObject;
			Instantiate(Effects,transform.position,Quaternion.Euler(0,0,0));
			int soundStatus = PlayerPrefs.GetInt("sound1");
			if( soundStatus == 0 ) {
				GameObject new1 = GameObject.Find("forSound");
				BGSound SC = new1.GetComponent<BGSound>();
				SC.coinon();
			}
			CoinAmount++;
			
			
			coin_txtobj.text="$ "+CoinAmount;
			
			Destroy(other.gameObject);
			
			
		}
	
	}
	
	void DestroyMissile(){
		// "cube" pickups more than 20 units behind the car are destroyed.
		GameObject[] pickups = GameObject.FindGameObjectsWithTag("cube");
		foreach(GameObject co in pickups)
		{
			float distn1=transform.position.z - co.transform.position.z;
			if(distn1 >20)
			{
				Destroy(co);
			}
		}
	}



	/// <summary>
	/// Spawns one missile_pref 100 units ahead at a random x every 2 s of scaled time.
	/// </summary>
	IEnumerator SpawnMissile() {
		while(true) {
			
			float spawnX=UnityEngine.Random.Range(-2.26f,3.25f);
			Vector3 pos3 = new Vector3(spawnX,5.92f,transform.position.z+100);
			Instantiate(missile_pref,pos3,Quaternion.Euler(-90,0,0));	
			yield return new WaitForSeconds(2.0f);
			
		}
		
	}








	/// <summary>
	/// Every 1.5 s, spawns a row of nine coins at one random x, 2 units apart, from 100 to 116
	/// units ahead.
	/// </summary>
	IEnumerator SpawnCoin() {
		while(true) {
			
			float spawnX=UnityEngine.Random.Range(-2.23f,3.25f);
			Vector3 pos= new Vector3(spawnX,5.54f,transform.position.z+100);
			Instantiate(Coin_Prefab,pos,Quaternion.Euler(90,0,0));
			
			Vector3 pos1= new Vector3(spawnX,5.54f,transform.position.z+102);
			Instantiate(Coin_Prefab,pos1,Quaternion.Euler(90,0,0));
			Vector3 pos2= new Vector3(spawnX,5.54f,transform.position.z+104);
			Instantiate(Coin_Prefab,pos2,Quaternion.Euler(90,0,0));
			
			Vector3 pos3= new Vector3(spawnX,5.54f,transform.position.z+106);
			Instantiate(Coin_Prefab,pos3,Quaternion.Euler(90,0,0));
			Vector3 pos4= new Vector3(spawnX,5.54f,transform.position.z+108);
			Instantiate(Coin_Prefab,pos4,Quaternion.Euler(90,0,0));
			
			Vector3 pos5= new Vector3(spawnX,5.54f,transform.position.z+110);
			Instantiate(Coin_Prefab,pos5,Quaternion.Euler(90,0,0));
			Vector3 pos6= new Vector3(spawnX,5.54f,transform.position.z+112);
			Instantiate(Coin_Prefab,pos6,Quaternion.Euler(90,0,0));
			Vector3 pos7= new Vector3(spawnX,5.54f,transform.position.z+114);
			Instantiate(Coin_Prefab,pos7,Quaternion.Euler(90,0,0));
			
			Vector3 pos8= new Vector3(spawnX,5.54f,transform.position.z+116);
			Instantiate(Coin_Prefab,pos8,Quaternion.Euler(90,0,0));
			
			
			yield return new WaitForSeconds(1.5f); 
			
		}
		
	}
	
	IEnumerator ChangeAtmosphere() {
		while(true) {
			
			
			
			int nextRand=UnityEngine.Random.Range(1,3);
			if (nextRand==1)
			{
			}else if (nextRand==2)
			{
			}
			
			yield return new WaitForSeconds(20); 
			
		}
		
	}
	
	
	
	public void RestartTheCar(){

		
		// Restart removes all traffic and clears the pause and game-over menus.
		GameObject[] enemy = GameObject.FindGameObjectsWithTag("Enemy");	
		foreach(GameObject en in enemy){
			Destroy(en);
		}
		pushMenu.enabled = false;
		GameOverMenu.enabled = false;
		ScreenMenu.enabled = true;
		Time.timeScale=1;

	}
	/// <summary>
	/// The button sound and engine stop only play when soundImage is not 1 (sound on). Time is
	/// paused before the scene reloads.
	/// </summary>
	public void ReloadScene()
	{
		int soundImage = PlayerPrefs.GetInt("soundImage");
		if( soundImage != 1 ) {
			GameObject new12A = GameObject.Find("forSound");
			BGSound BGSound12 = new12A.GetComponent<BGSound>();
			BGSound12.BTEffect();
			BGSound12.CarEngineStop();
		}

		
		Time.timeScale=0;
		Application.LoadLevel("PlayArea");
	}

	/// <summary>
	/// Pauses: shows the pause menu and sets timeScale to 0, so physics and coroutines stop until
	/// resume.
	/// </summary>
	public void pushAlert()
	{

		int soundImage = PlayerPrefs.GetInt("soundImage");
		if( soundImage != 1 ) {
			GameObject new12A = GameObject.Find("forSound");
			BGSound BGSound12 = new12A.GetComponent<BGSound>();
			BGSound12.BTEffect();
			BGSound12.CarEngineStop();
		}


		pushMenu.enabled = true;
		GameOverMenu.enabled = false;
		ScreenMenu.enabled = false;
		Time.timeScale=0;


	}

	/// <summary>
	/// Brings back the in-game menu and time, and restarts the engine sound when sound is on.
	/// </summary>
	public void resume()
	{
		pushMenu.enabled = false;
		GameOverMenu.enabled = false;
		ScreenMenu.enabled = true;
		Time.timeScale=1;

		int soundImage = PlayerPrefs.GetInt("soundImage");
		if( soundImage != 1 ) {
			GameObject new12A = GameObject.Find("forSound");
			BGSound BGSound12 = new12A.GetComponent<BGSound>();
			BGSound12.BTEffect();
			BGSound12.CarEngineStart();
		}

	}

	public void mainMenu()
	{


		GameObject forADD = GameObject.Find ("forADD");
		if (forADD)
		{
			
			GoogleMobileAdsDemoScript ads=	forADD.GetComponent<GoogleMobileAdsDemoScript>();
			ads.showI();
		}


		int soundImage = PlayerPrefs.GetInt("soundImage");
		if( soundImage != 1 ) {
			GameObject new12A = GameObject.Find("forSound");
			BGSound BGSound12 = new12A.GetComponent<BGSound>();
			BGSound12.BTEffect();
			BGSound12.CarEngineStop();
		}

		Time.timeScale=0;
		Application.LoadLevel("splash");
	}
	
	
	


	public void OnGarageClick()
	{


		GameObject forADD = GameObject.Find ("forADD");
		if (forADD)
		{
			
			GoogleMobileAdsDemoScript ads=	forADD.GetComponent<GoogleMobileAdsDemoScript>();
			ads.showI();
		}


		Time.timeScale=0;
		Application.LoadLevel("main");
	}


	public void options()
	{

		option.enabled = true;
		GameOverMenu.enabled = false;
		pushMenu.enabled = false;
	}

	/// <summary>
	/// Toggles sound from sound1. Muting stops all loops and saves 1, and unmuting starts the
	/// play-area sound and saves 0. Both set allSound so Start restores the icons.
	/// </summary>
	public void volumeTexture()
	{

		int soundStatus = PlayerPrefs.GetInt("sound1");

		if( soundStatus == 0 ) { 

			GameObject new13A = GameObject.Find("forSound");
			BGSound BGSound13 = new13A.GetComponent<BGSound>();
			BGSound13.bgStop();
			BGSound13.CarEngineStop();
			BGSound13.playAreaStop();
			PlayerPrefs.SetInt("sound1", 1);
			PlayerPrefs.SetInt("allSound", 1);
			PlayerPrefs.SetInt("soundImage", 1);


		}
		else {

			GameObject new14 = GameObject.Find("forSound");
			BGSound BGSound14 = new14.GetComponent<BGSound>();
			BGSound14.playAreaPlay();

			PlayerPrefs.SetInt("sound1", 0);
			PlayerPrefs.SetInt("allSound", 1);
			PlayerPrefs.SetInt("soundImage", 0);
		}
	}
		
	/// <summary>
	/// Sets the scene's audio when it opens from soundImage: the play-area sound when it is not 1,
	/// otherwise background and engine stopped.
	/// </summary>
	public void volumeTexture1()
	{
		GameObject new13 = GameObject.Find("forSound");
		BGSound BGSound13 = new13.GetComponent<BGSound>();
		
		int soundImage = PlayerPrefs.GetInt("soundImage");
		if( soundImage != 1 ) {
			BGSound13.bgStop();
			
			BGSound13.playAreaPlay();
			
		}
		else {
			BGSound13.bgStop();

			BGSound13.CarEngineStop();
		}
		
	}

	///////////camerasetting

	public void cameraset(){

		// The camera needs an object named "Main Camera" with a Cam component. Car type 2 gets its
		// own height and distance in each view.
		GameObject mainCamera = GameObject.Find("Main Camera");
		Cam cam = mainCamera.GetComponent<Cam>();

		int vehicleType1 = PlayerPrefs.GetInt("carSelected111");

		if( g == 1){
			if (vehicleType1 == 2) {			
				cam.height = 10.0f;
				cam.distance = 3.0f;
				Quaternion target11c = Quaternion.LookRotation(transform.position);
				Quaternion from11c = Quaternion.Euler(new Vector3 (38.0f, 0.0f, 0.0f));
				// With t = 0 the Slerp returns from11c, so the camera takes the fixed pitch and
				// ignores the LookRotation.
				cam.transform.rotation = Quaternion.Slerp (from11c, target11c, 0f);
			}else{
				cam.height = 11.0f;
				cam.distance = 4.5f;
				Quaternion target11c = Quaternion.LookRotation(transform.position);
				Quaternion from11c = Quaternion.Euler(new Vector3 (40.0f, 0.0f, 0.0f));
				cam.transform.rotation = Quaternion.Slerp (from11c, target11c, 0f);
			}
			g = 3;
			Debug.Log("g1");

		}

		else if(g == 2 ){
			if (vehicleType1 == 2) {
				cam.height = 7.0f;
				cam.distance = 1.6f;
				Quaternion target11b = Quaternion.LookRotation(transform.position);
				Quaternion from11b = Quaternion.Euler(new Vector3 (35.0f, 0.0f, 0.0f));
				cam.transform.rotation = Quaternion.Slerp (from11b, target11b, 0f);
			}
			else{
				cam.height = 8.0f;
				cam.distance = 3.5f;
				Quaternion target11b = Quaternion.LookRotation(transform.position);
				Quaternion from11b = Quaternion.Euler(new Vector3 (36.0f, 0.0f, 0.0f));
				cam.transform.rotation = Quaternion.Slerp (from11b, target11b, 0f);
			}
			g = 1;
			Debug.Log("g2");
			}
		
		else if(g == 3 ){
			if (vehicleType1 == 2) {
				cam.height = 8.0f;
				cam.distance = 2.1f;
				Quaternion target11d = Quaternion.LookRotation(transform.position);
				Quaternion from11d = Quaternion.Euler(new Vector3 (36.0f, 0.0f, 0.0f));
				cam.transform.rotation = Quaternion.Slerp (from11d, target11d, 0f);
			}else{
				cam.height = 9.0f;
				cam.distance = 4.0f;
				Quaternion target11d = Quaternion.LookRotation(transform.position);
				Quaternion from11d = Quaternion.Euler(new Vector3 (36.0f, 0.0f, 0.0f));
				cam.transform.rotation = Quaternion.Slerp (from11d, target11d, 0f);
			}

			g = 0;
			Debug.Log("g3");
		}
		
		else{
			if (vehicleType1 == 2) {
				cam.height =10.0f;
				cam.distance = 3.0f;	
				Quaternion target11 = Quaternion.LookRotation(transform.position);
				Quaternion from11 = Quaternion.Euler(new Vector3 (36.0f, 0.0f, 0.0f));
				cam.transform.rotation = Quaternion.Slerp (from11, target11, 0f);
			}
		else{
				cam.height =7.5f;
				cam.distance = 4.0f;
				Quaternion target11 = Quaternion.LookRotation(transform.position);
				Quaternion from11 = Quaternion.Euler(new Vector3 (20.0f, 0.0f, 0.0f));
				cam.transform.rotation = Quaternion.Slerp (from11, target11, 0f);
			}

			g = 2;
			Debug.Log("else");

			PlayerPrefs.SetInt("cameraview", 2);
		}
	}



///////////camerasetting end



///BULLETS

	public void FireBulletStart()
	{
		// The missile sound plays only when sound1 is 0.
		int getMUTESound = PlayerPrefs.GetInt("sound1");
		if(getMUTESound == 0) {
		GameObject new1 = GameObject.Find("forSound");
		BGSound SC = new1.GetComponent<BGSound>();
		SC.missiledown ();
		}

		// Started by name so FireBulletStop can stop it with StopCoroutine("GoNormalBullet").
		StartCoroutine("GoNormalBullet");
	}
	
	public void FireBulletStop()
	{


		int getMUTESound = PlayerPrefs.GetInt("sound1");
		if(getMUTESound == 0) {
		GameObject new1 = GameObject.Find("forSound");
		BGSound SC = new1.GetComponent<BGSound>();
		SC.missileup();
		}
		StopCoroutine("GoNormalBullet");
	}


		/// <summary>
		/// While firing, spawns a MyMisile at each of the two bullet positions every 0.3 s and
		/// pushes each forward with force 200.
		/// </summary>
		private IEnumerator GoNormalBullet() 
		{

			while(true) {

					newbulet = Instantiate(MyMisile, BulletPosition.transform.position, BulletPosition.transform.rotation) as GameObject;
					newbulet.rigidbody.AddForce(newbulet.transform.forward*200);
					newbulet1 = Instantiate(MyMisile, BulletPosition2.transform.position, BulletPosition2.transform.rotation) as GameObject;
					newbulet1.rigidbody.AddForce(newbulet1.transform.forward*200);

					yield return new WaitForSeconds(0.3f);

			}
		}



	///EDNBULLETS
	
	void TrackChange() {
		// Three road pieces take turns: each time z passes Track_POS, the next one moves 595.8
		// (three pieces of 198.6) ahead. The first move happens at z 238, which sets Track_POS to
		// 436.6 and moves PATH_1.
		if(transform.position.z > Track_POS){
		Track_POS = Track_POS + 198.6f;		
		CURENT_TRACK++;		
		if(CURENT_TRACK > 3)
			CURENT_TRACK = 1;		
		if(CURENT_TRACK == 1){
			Vector3 pos6=new Vector3(0.0f,10.00f,PATH_1.transform.position.z+595.8f);
			PATH_1.transform.position=(pos6);
		}else if(CURENT_TRACK == 2){
			Vector3 pos7=new Vector3(-0.55f,10.55f,PATH_2.transform.position.z+595.8f);
			PATH_2.transform.position=(pos7);
		}else if(CURENT_TRACK == 3){
			Vector3 pos8=new Vector3(-0.57f,10.55f,PATH_3.transform.position.z+595.8f);
			PATH_3.transform.position=(pos8);
		}
		}
	}

	/// <summary>
	/// Toggles control123 between tilt (1) and arrows (0), swaps the two icons and saves tildImage
	/// so tiltOnOff2 can redraw them later.
	/// </summary>
	public void tiltOnOff() {

		int getTilt = PlayerPrefs.GetInt("control123");	
		if( getTilt == 1 ) {
			
			r33.texture = tiltOffIcon;
			r44.texture = arrowOnIcon;
			
			PlayerPrefs.SetInt("control123", 0);	
			PlayerPrefs.SetInt("allTild", 1);
			PlayerPrefs.SetInt("tildImage", 1);
			
		} else {
			
			r33.texture = tiltOnIcon;
			r44.texture = arrowOffIcon;
			
			PlayerPrefs.SetInt("control123", 1);	
			PlayerPrefs.SetInt("allTild", 1);
			PlayerPrefs.SetInt("tildImage", 0);
			
		}
		
	}
	
	/// <summary>
	/// Only redraws the icons from tildImage; the control mode itself is not changed.
	/// </summary>
	public void tiltOnOff2() {
		
		int tildImage = PlayerPrefs.GetInt("tildImage");
		if( tildImage != 1 ) {
			r33.texture = tiltOnIcon;
			r44.texture = arrowOffIcon;
		}
		else {
			r33.texture = tiltOffIcon;
			r44.texture = arrowOnIcon;
		}
		
	}
	
	
	/// <summary>
	/// Toggles sound from sound1, stops every effect loop in both branches, and starts the
	/// background sound only when turning sound on.
	/// </summary>
	public void soundOnOff() {
		
		
		int soundStatus = PlayerPrefs.GetInt("sound1");		
		
		if( soundStatus == 0 ) {
			
			GameObject new1 = GameObject.Find("forSound");
			BGSound SC = new1.GetComponent<BGSound>();
			SC.bgStop();			
			SC.CarEngineStop();
			
			SC.playAreaStop();
			
			SC.missileup();
			SC.blastoff();
			SC.misssoff();
			
			r11.texture = volOffIcons;	
			r22.texture = twovolOnIcons;
			
			PlayerPrefs.SetInt("sound1", 1);
			PlayerPrefs.SetInt("allSound", 1);
			PlayerPrefs.SetInt("soundImage", 1);
			
		} else {
			
			GameObject new1 = GameObject.Find("forSound");
			BGSound SC = new1.GetComponent<BGSound>();
			SC.bgPlay();
			SC.CarEngineStop();
			
			SC.playAreaStop();
			
			SC.missileup();
			SC.blastoff();
			SC.misssoff();
			
			r11.texture = volOnIcons;
			r22.texture = twovolOffIcons;
			
			
			PlayerPrefs.SetInt("sound1", 0);	
			PlayerPrefs.SetInt("allSound", 1);
			PlayerPrefs.SetInt("soundImage", 0);
			
			
		}
		
	}
	
	/// <summary>
	/// Restores icons and audio from soundImage without changing sound1; the muted branch also sets
	/// "voice" to 0.
	/// </summary>
	public void soundOnOff2() {
		
		int soundImage = PlayerPrefs.GetInt("soundImage");
		if( soundImage != 1 ) {
			
			r11.texture = volOnIcons;
			r22.texture = twovolOffIcons;
			
			GameObject new1 = GameObject.Find("forSound");
			BGSound SC = new1.GetComponent<BGSound>();
			SC.playAreaStop();
			
			SC.CarEngineStop();
			SC.missileup();
			SC.blastoff();
			SC.misssoff();
			
			SC.bgPlay();
			
		}
		else {
			
			PlayerPrefs.SetInt("voice", 0);
			r11.texture = volOffIcons;
			r22.texture = twovolOnIcons;
			GameObject new1 = GameObject.Find("forSound");
			BGSound SC = new1.GetComponent<BGSound>();
			SC.bgStop();
			SC.playAreaStop();
			
			SC.CarEngineStop();
			SC.missileup();
			SC.blastoff();
			SC.misssoff();
		}
		
	}


	public void pback()
	{
		ReloadScene();	
	}

	/// <summary>
	/// Each contact frame turns skid marks on for both rear wheels when touching "road", and off
	/// for any other surface.
	/// </summary>
	void OnCollisionStay(Collision other){
		GameObject rearLeftWheel = GameObject.Find("RL");
		GameObject rearRightWheel = GameObject.Find("RR");
		CarSkidmarks rearRight = rearRightWheel.GetComponent<CarSkidmarks>();
		CarSkidmarks rearLeft = rearLeftWheel.GetComponent<CarSkidmarks>();
		
		if(other.gameObject.tag == "road"){
			rearLeft.collision1();
			rearRight.collision1();
		}else{
			rearLeft.notCollision1();
			rearRight.notCollision1();
		}
		
	}
	
	/// <summary>
	/// Leaving any contact turns off skid marks on both rear wheels.
	/// </summary>
	void OnCollisionExit(Collision other){
		GameObject rearRightWheel = GameObject.Find("RR");
		CarSkidmarks rearRight = rearRightWheel.GetComponent<CarSkidmarks>();
		
		GameObject rearLeftWheel = GameObject.Find("RL");
		CarSkidmarks rearLeft = rearLeftWheel.GetComponent<CarSkidmarks>();
		rearLeft.notCollision1();
		rearRight.notCollision1();
		
		
	}
	
	
}
