using UnityEngine;
using System;

public enum JWheelDrive {
	Front = 0,
	Back = 1,
	All = 2
}

/// <summary>
/// Creates a WheelCollider for each wheel transform. Every physics step it then handles gears,
/// engine RPM, wheel torque, brakes, steering and the wheel mesh animation.
/// </summary>
public class CarController : MonoBehaviour {
	
	public GameObject checkForActive; // Only take input if this is enabled

	// Primary links to wheel transforms
	//
	public Transform wheelFR;
	public Transform wheelFL;
	public Transform wheelBR;
	public Transform wheelBL;
	public Direction direksiyon;
	private Vector3 ilkpozisyon;
	public bool geri;
	private float totaldist;
	private float rpmtodist;
	public bool isTractor;
	class WheelData {
		public Transform transform;
		public GameObject wheelObject;
		public WheelCollider col;
		public Vector3 startPos;
		public float rotation;
		public float maxSteer;
		public bool motor;
	}
	/// <summary>
	/// Order is FR, FL, BR, BL. In the tractor setup, indices 2 and up get BackWheelRadius.
	/// </summary>
	private WheelData[] wheels;
	// Control inputs
	public bool brakeButton;
	public float suspensionDistance = 0.2f;
	public float springs = 1000f;
	public float dampers = 2f;
	public float wheelRadius = 0.25f;
	public float FrontWheelRadius = 1.5f;
	public float BackWheelRadius = 1.5f;
	public float speed;
	public float torque   = 100f;
	public float brakeTorque = 2000f;
	public float wheelWeight = 3f;
	public Vector3 shiftCentre = new Vector3(0f,0f,0f); // Adjust centre of mass horizontally and vertically
	
	// Differential drive
	//
	public JWheelDrive wheelDrive;
	
	// Maximum steering angle at full lock
	//
	public float maxSteerAngle = 30f;
	private float wantedRPM;
	private float motorRPM;
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2500;
	public float idleRPM = 500;
	public float fwdStiffness = 0.1f;
	public float swyStiffness = 0.1f;
	
	// Gears for automatic shift
	// Note, the final drive ratio is baked into these gears (to make the physics more straightforward)
	// Negative values are reverse
	public float[] gears = { -10, 9, 6, 4.5f, 3,2.5f };
	
	private bool brake;
	public int currentGear = 1;
	
	public bool automatic = true;
	private float shiftDelay;
	
	// Sounds
	private AudioSource audioSource;
	public float killEngineSoundTimeout = 3;
	private float killEngine;
	
	// rpm/250 is lookup into this table
	float[] efficiencyTable = { 0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f, 1f, 1f, 0.95f, 0.8f, 0.7f, 0.6f, 0.5f, 0.45f, 0.4f, 0.36f, 0.33f, 0.3f, 0.2f, 0.1f, 0.05f };
	/// <summary>
	/// motorRPM / 250 gives the cell, e.g. 1800 gives cell 7 and efficiency 1. The 5500 cap gives
	/// cell 22, which is clamped to the last cell, 21.
	/// </summary>
	float efficiencyTableStep = 250;
	
	public float CurrentSpeed { 
		// Metres per second times 3.6 gives km/h.
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}
	
	// Which gear is the car in?
	
	public int CurrentGear { 
		get {return currentGear;}
	}
	public float MotorRPM { 
		get {return motorRPM;}
	}
	public bool MotorRunning { 
		get { return audioSource.isPlaying;}
	}
	
	// Return how much we've travelled in total
	public float TotalDistance {
		get {return totaldist;}
	}

	
	// Set up the wheels according to what they've been set to
	//
	WheelData SetWheelParams(Transform wheel, float maxSteer, bool motor)
	{
		if (wheel == null) {
			// Any unassigned wheel transform stops Start with this exception.
			throw new System.Exception("wheel not connected to script!");
		}
		WheelData w = new WheelData();
		
		// Create wheel collider as a child of the car
		//
		GameObject g = new GameObject ("WheelCollider");
		g.transform.parent = transform;
		g.transform.position = wheel.position;

		WheelCollider c = g.AddComponent(typeof(WheelCollider)) as WheelCollider;
		c.motorTorque = 0f;
		
		// Set up wheel data
		//
		w.transform = wheel;
		w.wheelObject = g;
		w.col = c;
		// Stored in car-local space. The suspension animation drops the mesh from this height when
		// the wheel is airborne.
		w.startPos = g.transform.localPosition;
		w.maxSteer = maxSteer;
		w.motor = motor;
		
		// Return it
		//
		return w;
	}
	
	void Start()
	{
		wheels = new WheelData[4];
		
		// Set up wheels
		//
		bool drivenF = wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All;
		bool drivenB = wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All;
		wheels[0] = SetWheelParams(wheelFR, maxSteerAngle, drivenF);
		wheels[1] = SetWheelParams(wheelFL, maxSteerAngle, drivenF);
		wheels[2] = SetWheelParams(wheelBR, 0f, drivenB);
		wheels[3] = SetWheelParams(wheelBL, 0f, drivenB);
		
		if (isTractor) {
			for (int i = 0; i<4; ++i) {
				WheelData w = wheels [i];
				WheelCollider c = w.col;
				c.suspensionDistance = suspensionDistance;
				// JointSpring and WheelFrictionCurve are structs, so each edited copy must be
				// assigned back to the collider.
				JointSpring j = c.suspensionSpring;
				j.spring = springs;
				j.damper = dampers;
				c.suspensionSpring = j;
				if (i >= 2) {
					c.radius = BackWheelRadius;
				} else {
					c.radius = FrontWheelRadius;
				}
				c.mass = wheelWeight;
				WheelFrictionCurve f = c.forwardFriction;
				f.asymptoteValue = 5000.0f;
				f.extremumSlip = 2.0f;
				f.asymptoteSlip = 20.0f;
				f.stiffness = fwdStiffness;
				c.forwardFriction = f;
				f = c.sidewaysFriction;
				f.asymptoteValue = 7500.0f;
				f.asymptoteSlip = 2.0f;
				f.stiffness = swyStiffness;
				c.sidewaysFriction = f;
			}
		} else {
			foreach (WheelData w in wheels) {
				WheelCollider c = w.col;
				c.suspensionDistance = suspensionDistance;
				JointSpring j = c.suspensionSpring;
				j.spring = springs;
				j.damper = dampers;
				c.suspensionSpring = j;
				c.radius = wheelRadius;
				c.mass = wheelWeight;
				WheelFrictionCurve f = c.forwardFriction;
				f.asymptoteValue = 5000.0f;
				f.extremumSlip = 2.0f;
				f.asymptoteSlip = 20.0f;
				f.stiffness = fwdStiffness;
				c.forwardFriction = f;
				f = c.sidewaysFriction;
				f.asymptoteValue = 7500.0f;
				f.asymptoteSlip = 2.0f;
				f.extremumValue = 9000000.0f;
				f.stiffness = swyStiffness;
				c.sidewaysFriction = f;
			}
		}
		// Metres a driven wheel covers per second for each rpm
		rpmtodist = 2f * Mathf.PI * (drivenF ? wheels[0] : wheels[2]).col.radius / 60f;
		// Centre of mass modifications
		//
		rigidbody.centerOfMass += shiftCentre;
		
		// Audio
		//
		audioSource = GetComponent(typeof(AudioSource)) as AudioSource;
		if (audioSource == null) {
			Debug.Log("No audio source, add one to the car with looping engine noise (but can be turned off");
		}

	}
	void Update() {
	}
	
	// Shift up one gear
	public void ShiftUp() {
		float time = Time.timeSinceLevelLoad;
		// One shared lock. Shifting up blocks any shift for 1 s, shifting down for 0.1 s.
		if (time < shiftDelay) {
			return;
		}
		if (currentGear < gears.Length - 1) {
			currentGear ++;
			shiftDelay = time + 1f; // Freeze shifting for one second
		}
	}

	// Shift down one gear
	public void ShiftDown() {
		float time = Time.timeSinceLevelLoad;
		if (time < shiftDelay) {
			return;
		}
		if (currentGear > 0) {
			currentGear --;
		    shiftDelay = time + 0.1f; //Time before next shift
		}
	}

	
	// Main physics loop
	//
	void FixedUpdate()
	{
		float dt = Time.fixedDeltaTime;
		float driveTorque = 0f;
		float wantSteerAngle = 0f;
		brake = true;

		// Input values
		//
		if (checkForActive == null || checkForActive.active) 
		{
			wantSteerAngle = -direksiyon.GetAngle();
			driveTorque = speed;
			brake = brakeButton;
		}
		// Auto gears
		if (automatic && currentGear == 1 && driveTorque < 0) {
			ShiftDown ();
		} else if (automatic && currentGear == 0 && driveTorque > 0) {
			ShiftUp ();
		} else if (automatic && motorRPM > shiftUpRPM && driveTorque > 0) {
			ShiftUp ();
		} else if (automatic && motorRPM < shiftDownRPM && currentGear > 1) {
			ShiftDown ();
		}
		
		// Reverse mode
		if (automatic && currentGear == 0) {
			// Flips reverse input to positive so wantedRPM stays positive. Reverse direction comes
			// from the negative ratio in gears[0].
			driveTorque = -driveTorque;
		}
		
		// In first gear with reverse input, brake
		if (currentGear == 1 && driveTorque < 0) {
			brake = true;
			driveTorque = 0;

			wantedRPM = 0;
		}
		
		// Target engine RPM
		wantedRPM = 5500f * (driveTorque) * 0.1f + wantedRPM * 0.9f;
		
		// Go through the wheels, adding up the accumulated RPM of the driven ones
		// and animating the wheel meshes
		float wheelRPM = 0f;
		int driveWheels = 0;
		bool anySkidding = false;
		foreach (WheelData w in wheels) {
			WheelHit hit;
			WheelCollider col = w.col;
			
			if (w.motor) {
				wheelRPM += col.rpm;
				driveWheels ++;
			}
			
			// Spin and steer
			//
			w.rotation = Mathf.Repeat(w.rotation + dt * col.rpm * 360f / 60f, 360f);
			w.transform.localRotation = Quaternion.Euler(w.rotation, col.steerAngle, 0f);	
			
			// Suspension
			//
			Vector3 pos = w.transform.localPosition;
			if (col.GetGroundHit(out hit)) {
				// Places the mesh centre one collider radius above the contact point, measured
				// along the car's up axis.
				pos.y -= Vector3.Dot(w.transform.position - hit.point, transform.up) - col.radius;
				anySkidding = anySkidding || w.motor;
			} else {
				// An airborne wheel hangs at full suspension travel below its rest height.
				pos.y = w.startPos.y - suspensionDistance;
			}
			
			// Animation position
			w.transform.localPosition = pos;
		}
		
		// Average over the driven wheels
		if (driveWheels > 1) {
			wheelRPM /= driveWheels;
		}
		// Work out distance
		totaldist += wheelRPM * rpmtodist * dt;
		
		// Use a damping RPM smoothing to prevent jitter!
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(wheelRPM * gears[currentGear]);
		if (motorRPM > 5500f)
			motorRPM = 5500f;
		
		// Lookup torque efficiency
		int tableCell = (int)(motorRPM/efficiencyTableStep);
		if (tableCell >= efficiencyTable.Length) tableCell = efficiencyTable.Length-1;
		if (tableCell < 0) tableCell = 0;

		// Calculate torque
		float efficiency = efficiencyTable[tableCell];
		float motor = torque * gears[currentGear] * efficiency;

		// Sort out torques on wheels
		//
		foreach (WheelData w in wheels) {
			WheelCollider col = w.col;
			
			// Torque to wheel
			if (w.motor) {
				// Apply a torque limiter to replicate a limited slip differential
				if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM)) {
					col.motorTorque = 0;
				} else {
					float s = col.motorTorque;
					// Inertia simulation using a low pass smoothing function
					if (!geri) {
						col.motorTorque = s * 0.9f + motor * 0.1f;
					}
					if (geri) {
						// With geri set, previous torque decays faster (0.7) and the motor term is
						// subtracted.
						col.motorTorque = s * 0.7f - motor * 0.1f;
					}
				}
			}
			
			// Brake
			col.brakeTorque = brake ? brakeTorque : 0;
			
			// Steer
			col.steerAngle = wantSteerAngle * w.maxSteer;

		}
		// Simple engine sound
		if (audioSource != null) {
			// Pitch is 1 at idleRPM and 3.5 at shiftUpRPM, clamped to 1–10. With the defaults,
			// 1500 RPM gives 2.25.
			float s = Mathf.Clamp(1 + ((motorRPM - idleRPM) / (shiftUpRPM - idleRPM)) * 2.5f, 1f, 10f);
			audioSource.pitch = s;
			// Engine kill after a period of silence
			if (motorRPM > 100f) {
				if (!audioSource.isPlaying) {
					audioSource.Play();
				}
				killEngine = Time.time + killEngineSoundTimeout;
			} else if (audioSource.isPlaying && Time.time > killEngine) {
				audioSource.Stop();
			}
		}
	}

	public void OnGUI() {
	}
}
