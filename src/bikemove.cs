using UnityEngine;



/// <summary>
/// Drives the truck from static touch flags and device tilt, shows time and speed, and handles
/// falling off and finishing.
/// </summary>
public class bikemove : MonoBehaviour {
	
	
	public WheelCollider frontwheel;
	public WheelCollider rearwheel;
	public float speed;
	public float engtorque = 600f;
	public float[] gearratio;
	public int currentgear;
	public float engrpm;
	public float maxengrpm = 3000;
	public float minengrpm = 1000;
	/// <summary>
	/// These are static so buttons in other scripts can set them. Start resets them because statics
	/// survive reloads.
	/// </summary>
	public static bool accelarate;
	public static bool brake;
	private bool rrvalue;
	private bool Lrvalue;
	private bool levelfail;
	private float timer;
	public GUIText tex;
	public GUIText speedtext;
	private float mass = 10000f;
	public static int levecompletecheck = 1;
	private bool isfinish;
	private bool nextlevel;
	private int appropriategear;
	private float tiltvalue = 50f;
	
	
    void Start () {

		// Lowering the centre of mass by one unit makes the truck harder to flip.
		rigidbody.centerOfMass += new Vector3(0,-1,0);
		accelarate = false;
		brake = false;
	
		// A timeScale of 0 left by a finish or a fall is restored by camer, which also freezes
		// time for the Level1 help screen; resetting it here would undo that freeze.
		
			
	}
	
	// Update is called once per frame
	void Update () 
	{

		timer += Time.deltaTime;
		// Found by name every frame; scene objects "Time" and "speed" must exist.
		tex =  GameObject.Find("Time").guiText;
		tex.text = "TIME :: " + timer.ToString("F1");

		speedtext =  GameObject.Find("speed").guiText;
		rrvalue = tiltrigth.rightrot;
		Lrvalue = tiltleft.leftrot;
		


		// Adds a second gravity force, doubling the pull on this body.
		rigidbody.AddForce(Physics.gravity * rigidbody.mass);
		
		// Engine rpm is front-wheel rpm times the current ratio, e.g. 500 * 3.0 = 1500.
		engrpm = frontwheel.rpm * gearratio[currentgear];
		
		shiftgears();
		
		frontwheel.motorTorque = (engtorque/gearratio[currentgear])*Input.GetAxis("Vertical");
		rearwheel.motorTorque = (engtorque/gearratio[currentgear])*Input.GetAxis("Vertical");
		// Reads gearratio[5], so the array needs at least six entries.
		speed = (engrpm * 6.08f)/(gearratio[currentgear]*gearratio[5]*88)* 1.609344f;

		if(accelarate && !brake)
		{
			frontwheel.motorTorque = (engtorque/gearratio[currentgear]) * 1f;
			rearwheel.motorTorque = (engtorque/gearratio[currentgear]) * 1f;
			rearwheel.brakeTorque = 0f;
			speedtext.text = "SPEED ::" + (rigidbody.velocity.magnitude * 3.6f).ToString("F1") + "km/h";
			
		}
		
		if(!accelarate && !brake)
		{
			frontwheel.motorTorque = 0f;
			rearwheel.motorTorque = 0f;
			rearwheel.brakeTorque = 0f;
			speedtext.text = "SPEED ::" + (rigidbody.velocity.magnitude * 3.6f).ToString("F1") + "km/h";
		}
		
		// The brake is one-shot and is cleared each frame. A button must set it every frame to
		// keep braking. Only the rear wheel gets brake torque, 10000 / 2 = 5000.
		if(brake)
		{
			frontwheel.motorTorque = 0f;
			rearwheel.motorTorque = 0f;
			rearwheel.brakeTorque = mass/2f;
			brake= false;		
		}
		
		//Tilt controls!
		Vector3 iAccel = Input.acceleration;
		float tiltmax = 50f;
		float tilt = iAccel.z;
		// Only positive z spin is capped; negative spin is never limited.
		if(rigidbody.angularVelocity.z <= tiltmax)
		{
			rigidbody.AddRelativeTorque(0f, 0f, tilt * tiltvalue);
		}
		if(rrvalue)
		{
		
			transform.Rotate(0,0,50*Time.deltaTime*2);
		}
		if(Lrvalue)
		{
			transform.Rotate(0,0,-50*Time.deltaTime*2);
		}
		// Dropping below y -15 counts as a fall and shows Reset.
		if(transform.position.y< -15){
			levelfail =true;
		}
		if(isfinish)
		{
			// OnGUI still runs at timeScale 0, so the buttons stay usable.
			Time.timeScale = 0;
			nextlevel = true;
		}
	}	
	
	void OnGUI()
	{
		if(levelfail)
		{
			Time.timeScale = 0;
			if(GUI.Button(new Rect(Screen.height/4, Screen.width/4, Screen.height/6,Screen.width/6), "Reset"))
			{
				
				Application.LoadLevel(Application.loadedLevel);
				
			}
		}

		if(nextlevel)
		{
			if(GUI.Button(new Rect(Screen.width/3, (Screen.height/3.5f), Screen.width/6, Screen.height/6), "NEXT LEVEL"))
			{
				
				// levecompletecheck is the level after the one finished.
				Application.LoadLevel("Level" + levecompletecheck);

			}
		}
		
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/128, Screen.width/10, Screen.height/20), "HOME"))
		{
			
			Application.LoadLevel("Menu");
			
		}
		if(GUI.Button(new Rect(Screen.width/3, Screen.height/128, Screen.width/10, Screen.height/20), "LEVELS"))
		{
			
			Application.LoadLevel("SelectLevel");
			
		}
	}	
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "Finish")
		{
			isfinish = true;
			// The level after the one finished, from the scene's name: "Level3" gives 4. NEXT LEVEL
			// loads it, and repeated entries give the same number.
			levecompletecheck = int.Parse(Application.loadedLevelName.Replace("Level", "")) + 1;
			// Saves the raised number, which unlocks levels in the picker and trucks in the selection.
			if (levecompletecheck > PlayerPrefs.GetInt(GameEnums.LevelsUnlocked))
				PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, levecompletecheck);

		}
	}
	
	
	
	/***************************************************************************
	 * Shifts gears.
	 * 
	 * Shifting gears happens according to the following algorithm.
	 * 
	 * Set maxEngRPM and minEngRPM. The engine RPM is calculated using the wheel
	 * speed and the GEAR RATIO. If the engine RPM >= maxEngRPM, shift the gear up.
	 * Shift the gear to a higher gear and check to see if the engine RPM is lower than
	 * maxEngRPM. If it is, the gear chosen was correct. If it is not, try the
	 * higher gear. Repeat until the correct gear is found.
	 * 
	 * If the engine RPM <= minEngRPM, shift the gear down. Shift the gear the
	 * lower gear and see if the engine RPM is higher than minEngRPM. If it is,
	 * the gear chosen was correct. If not, try the lower gear. Repeat until the
	 * correct gear is found.
	 **************************************************************************/
	void shiftgears(){		
		//Check to see if we should shift up, or if we should look for a lower gear.
		if(engrpm >= maxengrpm){
			// Up-shift picks the lowest-index gear whose rpm falls below max. If none does, the
			// gear stays put. With ratios {3, 2, 1.5}, wheel rpm 1200 and max 3000: 3600 fails,
			// 2400 fits, so gear 1.
			int appropriateGear = currentgear;
			for(int i=0; i<gearratio.Length; i++){
				//If this gear gives a lower engRPM than the max, then this is the appropriate gear.
				if(frontwheel.rpm * gearratio[i] < maxengrpm){
					appropriateGear = i;
					break;
				}
			}		
			currentgear = appropriateGear;			
		}		
		if(engrpm <= minengrpm){
			appropriategear = currentgear;
			// Down-shift scans from the last index and picks the highest index whose rpm exceeds
			// min.
			for (int j = gearratio.Length-1; j>=0; j--){
				if(frontwheel.rpm * gearratio[j] > minengrpm){
					appropriategear = j;
					break;
				}
			}			
			currentgear = appropriategear;
		}
	}	
	
}
