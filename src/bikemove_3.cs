using UnityEngine;



/// <summary>
/// A variant of bikemove: tilt about x, a spacebar throttle, a rising coast brake, an
/// always-visible Reset button and no speed text.
/// </summary>
public class bikemove_3 : MonoBehaviour {
	
	
	public WheelCollider frontwheel;
	public WheelCollider rearwheel;

	public float speed;

	public float engtorque = 600f;

	public float[] gearratio;
	public int currentgear;
	public float engrpm;


	public float maxengrpm = 3000;
	public float minengrpm = 1000;
	public static bool accelarate;
	public static bool brake;

	private bool rrvalue;
	private bool Lrvalue;
	private bool levelfail;


	private float timer;
	public GUIText tex;
	private float mass = 10000f;
	public static int levecompletecheck = 1;
	private bool isfinish;
	private bool nextlevel;
	private int appropriategear;
	private float tiltvalue = 50f;

	
    void Start () {
		// Lowering the centre of mass resists rollover. Wheel torques are zeroed so nothing
		// carries over from the scene setup.
		rigidbody.centerOfMass += new Vector3(0,-1,0);
		accelarate = false;
		brake = false;
		frontwheel.brakeTorque =0;
		rearwheel.brakeTorque = 0;
		frontwheel.motorTorque =0;
		rearwheel.motorTorque = 0;

		
		// camer restores a timeScale of 0 left by an earlier finish.
		
			
	}
	
	// Update is called once per frame
	void Update () 
	{

		timer += Time.deltaTime;

		// The extra force is four times gravity, five times in total with Unity's own gravity.
		rigidbody.AddForce(Physics.gravity *(rigidbody.mass * 4));


		// Front-wheel rpm times the current ratio.
		engrpm = frontwheel.rpm * gearratio[currentgear];
		
		shiftgears();

		frontwheel.motorTorque = (engtorque/gearratio[currentgear])*Input.GetAxis("Vertical");
		rearwheel.motorTorque = (engtorque/gearratio[currentgear])*Input.GetAxis("Vertical");
		// Reads gearratio[2], so the array needs at least three entries.
		speed = (engrpm * 6.08f)/(gearratio[currentgear]*gearratio[2]*88)* 1.609344f;



		if(accelarate && !brake)
		{
			frontwheel.motorTorque = (engtorque/gearratio[currentgear]) * 1f;
			rearwheel.motorTorque = (engtorque/gearratio[currentgear]) * 1f;
			frontwheel.brakeTorque = 0f;
			rearwheel.brakeTorque = 0f;
			
		}
		
		// While coasting, brake torque grows by 0.1 each frame with no upper bound. It only
		// returns to zero on accelerating.
		if(!accelarate && !brake)
		{
			frontwheel.motorTorque = 0f;
			rearwheel.motorTorque = 0f;
			frontwheel.brakeTorque += 0.1f;
			rearwheel.brakeTorque += 0.1f;
			
		}
		
		// Rear brake of 5000; the flag is consumed in the same frame.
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
		float tilt = iAccel.x;
		// Only positive x spin is capped at 50.
		if(rigidbody.angularVelocity.x <= tiltmax)
		{
			rigidbody.AddRelativeTorque(tilt * tiltvalue, 0f, 0f);
		}

		bool rightoff = false;
		bool leftoff = false;
		 float aidir=0; 
		
		aidir= Input.acceleration.x;
		// Both branches rotate by the signed tilt, so right and left share one formula.
		if(aidir > 0)
		{
			rightoff = true;
				
		}
		else if(aidir< 0)
		{
			leftoff = true;
		}
		
		if(rightoff)
		{
		
			transform.Rotate(aidir*  Time.deltaTime * 50f , 0 ,0);
		}
		if(leftoff)
		{
			transform.Rotate(aidir*  Time.deltaTime * 50f , 0 ,0);
		}

		if(isfinish)
		{
			// Time stops on finish; the OnGUI buttons still respond.
			Time.timeScale = 0;
			nextlevel = true;
		}


		// Spacebar mirrors the touch throttle for desktop testing.
		if (Input.GetKeyDown (KeyCode.Space))
						accelarate = true;
		if (Input.GetKeyUp (KeyCode.Space))
						accelarate = false;
	}	
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.height/4, Screen.width/4, Screen.height/6,Screen.width/6), "Reset"))
		{
			
			Application.LoadLevel(Application.loadedLevel);
			
		}
		if(nextlevel)
		{
						if(GUI.Button(new Rect(Screen.width/3, (Screen.height/3.5f), Screen.width/6, Screen.height/6), "NEXT LEVEL"))
						{
								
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
			// Lowest-index gear below max rpm; the gear is unchanged if none qualifies.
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
			// Highest-index gear above min rpm.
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
