/*
 * Turns touch, button and tilt input from a TouchDriveManager into throttle, brake, steering and
 * gear commands for an RGK_BasicCar every frame, and draws a debug readout plus a pause menu for
 * switching control templates. Update resets the three inputs to zero, fills them according to
 * whichever template flags are active, applies them to the car, and then handles level reload,
 * camera toggles and pausing. Pausing sets the time scale to zero and disables touch, and the
 * CONTINUE button in the pause window restores both. Touch items are mostly read by fixed index,
 * so the manager's item order has to match these indices.
 */
using UnityEngine;

public class TouchDriveDemoCarController : MonoBehaviour {

	public TouchDriveManager TouchDriveManager;
	/// <summary>
	/// Taken from this same GameObject in Start; Update and OnGUI use it without a null check.
	/// </summary>
	RGK_BasicCar BasicCar;

	public SmoothCamera CarCamera;

	public GUISkin GuiSkin;



	public bool UseXAxis;
	public bool InvertAxis;
	public float steerSensitive = 5f;

	/// <summary>
	/// Per-frame control values, reset to zero at the top of every Update and then rebuilt from the
	/// current input.
	/// </summary>
	public float throttleInput;
	public float brakeInput;
	public float steerInput;


	/// <summary>
	/// The pause window spans the screen minus a 10-pixel offset; OnGUI stores the rect that
	/// GUI.Window returns, so a dragged position is kept.
	/// </summary>
	Rect PauseWindowRect = new Rect(10, 10,Screen.width-10,Screen.height-10);
	/// <summary>
	/// True while the pause window is shown and time is frozen.
	/// </summary>
	bool paused;



	// Use this for initialization
	void Start () {
		PauseWindowRect = new Rect(10, 10,Screen.width-10,Screen.height-10);

		// This only logs the problem; Update then skips the whole driving block.
		if (TouchDriveManager == null) {
			Debug.LogError ("Touch Drive Manager Not Found!");
		}
		
		BasicCar = transform.GetComponent<RGK_BasicCar> ();
		
	}
	
	// Update is called once per frame
	void Update () {



		// Starting from zero keeps released controls from carrying over from the previous frame.
		throttleInput = 0;
		brakeInput = 0;
		steerInput = 0;

		if (TouchDriveManager != null) {



			// Manual throttle: the throttle item drives, item 2 brakes, and releasing both also
			// brakes fully and clears the car's reversing flag.
			if (this.TouchDriveManager._EnableAutoThrottle == false) {
				
				
				if (TouchDriveManager.GetTouchItem (TouchDriveManagerBase.TouchItemName.Throttle).IsPressed) {
					
					throttleInput = 1;
					brakeInput = 0;
					
				} else if (TouchDriveManager.TouchItems [2].IsPressed) {
					
					throttleInput = 0;
					brakeInput = 1;
					
				} else {
					
					throttleInput = 0;
					brakeInput = 1;
					BasicCar.IsReversing = false;
				}
				
				
			} else {
				
				
				
				// Auto throttle: full throttle is applied unless the Brake item is held.
				if (TouchDriveManager.Brake.IsPressed) {
					
					throttleInput = 0;
					brakeInput = 1;
					
				} else {
					
					throttleInput = 1;
					brakeInput = 0;
					
					
					
				}
				
				
			}



			// Tilt steering, for example acceleration 0.3 with sensitivity 5 gives 0.3*5/2 = 0.75,
			// while 0.5 gives 1.25, which is clamped to 1.
			if (this.TouchDriveManager._EnableTiltSteer) {

				if (UseXAxis == true) {

					if (InvertAxis == false)
						steerInput = Mathf.Clamp (Input.acceleration.x * steerSensitive / 2, -1, 1);
					else 
						steerInput = Mathf.Clamp (-Input.acceleration.x * steerSensitive / 2, -1, 1);


				
				} else {

					if (InvertAxis == false)
						steerInput = Mathf.Clamp (Input.acceleration.y * steerSensitive / 2, -1, 1);
					else
						steerInput = Mathf.Clamp (-Input.acceleration.y * steerSensitive / 2, -1, 1);

				}

			
			} else if (

				this.TouchDriveManager.ControlTemplate == TouchDriveManagerBase.eControlTemplate.BrakeWheel_Steer || this.TouchDriveManager.ControlTemplate == TouchDriveManagerBase.eControlTemplate.ThrottleWheel_Steer 
				|| this.TouchDriveManager.ControlTemplate == TouchDriveManagerBase.eControlTemplate.ThrottleBrakeWheel_Steer ) {

				// Wheel templates take item 0's analog value directly, with no clamp or
				// sensitivity applied here.
				steerInput = this.TouchDriveManager.TouchItems [0].CurrentFloat;


			} else if (TouchDriveManager.TouchItems [3].IsPressed) {

				// Button steering: item 3 gives -1 and item 4 gives +1; item 3 wins when both are
				// held.
				steerInput = -1;
				
			} else if (TouchDriveManager.TouchItems [4].IsPressed) {
				
				steerInput = 1;
				
			}



			// MANUAL GEARS




			if (this.TouchDriveManager._EnableAutoGear) {

				// Automatic gearbox: the car chooses its own gear.
				BasicCar.ShiftGears ();

			} else {
				
				// Manual shifting keeps EngineGear within 0 to GearRatio.Length-1. Because
				// IsPressed is not cleared here, a held button shifts once per frame, so holding
				// it for 3 frames from gear 0 reaches gear 3 if enough ratios exist.
				if (TouchDriveManager.TouchItems [5].IsPressed && BasicCar.EngineGear < BasicCar.GearRatio.Length - 1) {
					BasicCar.EngineGear += 1;
				}
				
				if (TouchDriveManager.TouchItems [6].IsPressed && BasicCar.EngineGear > 0) {
					BasicCar.EngineGear -= 1;
				}
				
			}



			// APPLY INPUT TO THE CAR

			BasicCar.ApplyDrive (throttleInput, brakeInput, false);
			// Steer input scales the car's maximum steer angle, for example 0.75 with a MaxSteer
			// of 30 gives 22.5.
			BasicCar.ApplySteer (BasicCar.MaxSteer * steerInput);

			if (TouchDriveManager.TouchItems [9].IsPressed) {
				
				// Item 9 reloads scene index 0.
				Application.LoadLevel (0);
				
				
			}




			// Camera toggle that switches between the unstuck _CameraTarget child and the stuck
			// _CameraTarget_Bumper child.
			if (TouchDriveManager.TouchItems [7].IsPressed) {
				
				if (CarCamera.stickToTarget == true) {
					
					CarCamera.stickToTarget = false;
					CarCamera.target = transform.FindChild ("_CameraTarget");

				} else {

					CarCamera.stickToTarget = true;
					CarCamera.target = transform.FindChild ("_CameraTarget_Bumper");

				}
				
				// Clearing the press makes one tap toggle once instead of flipping the camera
				// every frame while the button is held.
				TouchDriveManager.TouchItems [7].IsPressed = false;
			}

			// While item 8 is held, the camera target is turned 180 degrees about Y by the
			// quaternion (0,1,0,0); otherwise its rotation is reset.
			if (TouchDriveManager.TouchItems [8].IsPressed) {

							CarCamera.target.localRotation = new Quaternion (0, 1f, 0, 0);

					} else {

							CarCamera.target.localRotation = Quaternion.identity;
					}


		}


		// Freezes time and disables touch; the !paused guard makes this run once until CONTINUE
		// clears the flag.
		if (TouchDriveManager.TouchItems [10].IsPressed && !paused)
		{
			Time.timeScale = 0;
			paused = true;
			TouchDriveManager.EnableTouch = false;

		}



	}


	void OnGUI()
	{
		// The pause window uses the custom skin, and the labels after it use the default skin.
		GUI.skin = GuiSkin ;

		if (paused)
		{
			// Id 666 identifies this window to the immediate-mode GUI.
			PauseWindowRect = GUI.Window(666, PauseWindowRect, ShowPauseWindow, "OPTIONS");
		}

		GUI.skin = null ;
		GUI.Label (new Rect (100, 60, 200, 20), "Vehicle Speed :" + BasicCar.Speed);
		GUI.Label (new Rect (100, 80, 200, 20), "engine RPM:" + BasicCar.Rpm);
		// EngineGear is zero-based, so gear 0 is shown as 1.
		GUI.Label (new Rect (100, 100, 200, 20), "Current Gear :" + (BasicCar.EngineGear + 1));
		GUI.Label (new Rect (100, 120, 400, 20), "Input Template :" + TouchDriveManager.ControlTemplate);


	}

	/// <summary>
	/// Each button switches the manager's control template, and the toggles and slider write
	/// straight back into this controller's tilt settings.
	/// </summary>
	void ShowPauseWindow(int windowID) {
		GUILayout.BeginVertical();

		GUILayout.Label ("Select A Control Template");

		GUILayout.BeginHorizontal ();
		GUILayout.Label ("Auto Brake Templates",GUILayout.Width(100));

		if (GUILayout.Button("Throttle\r\nTilt Steer",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.ThrottleTilt_Steer);
		}
		if (GUILayout.Button("Throttle\r\nButton Steer",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.ThrottleButton_Steer);
		}
		if (GUILayout.Button("Throttle\r\nTouch Wheel Steer",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.ThrottleWheel_Steer);
		}


		GUILayout.EndHorizontal ();


		GUILayout.BeginHorizontal ();

		GUILayout.Label ("Auto Throttle Templates",GUILayout.Width(100));

		if (GUILayout.Button("Brake\r\nTilt Steer",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.BrakeTilt_Steer);
		}
		if (GUILayout.Button("Brake\r\nButton Steer",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.BrakeButton_Steer);
		}
		if (GUILayout.Button("Brake\r\nTouch Wheel Steer",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.BrakeWheel_Steer);
		}

		GUILayout.EndHorizontal ();


		GUILayout.BeginHorizontal ();

		GUILayout.Label ("Manual Throttle and Brake Templates",GUILayout.Width(100));

		if (GUILayout.Button("Throttle-Brake\r\nTiltSteer Usage 1",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.ThrottleBrake1Tilt_Steer);
		}
		if (GUILayout.Button("Throttle-Brake\r\nTiltSteer Usage 2",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.ThrottleBrake2Tilt_Steer);
		}
		if (GUILayout.Button("Throttle-Brake\r\nButton Steer",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.ThrottleBrakeButton_Steer);
		}
		if (GUILayout.Button("Throttle-Brake\r\nWheel Steer",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.ThrottleBrakeWheel_Steer);
		}
		

		GUILayout.EndHorizontal ();

		GUILayout.BeginHorizontal ();

		GUILayout.Label ("For Drag Race",GUILayout.Width(100));


		if (GUILayout.Button("Shifters Only",GUILayout.Width(150),GUILayout.Height(50)))
		{
			TouchDriveManager.SwitchTemplate (TouchDriveManagerBase.eControlTemplate.ShifterOnly);
		}

		GUILayout.Label ("Other Control Options",GUILayout.Width(100));

		if (GUILayout.Button("Flip Controls",GUILayout.Width(150),GUILayout.Height(50)))
		{
			// Inverts FlipPositions, then switches to the current template again.
			TouchDriveManager.FlipPositions = TouchDriveManager.FlipPositions ? false : true;
			TouchDriveManager.SwitchTemplate (TouchDriveManager.ControlTemplate);
		}
		GUILayout.EndHorizontal ();

		GUILayout.Space(15);

		GUILayout.BeginHorizontal ();

		GUILayout.Label ("Tilt Steer Options",GUILayout.Width(100),GUILayout.Height(50));
		UseXAxis = GUILayout.Toggle(UseXAxis, "USE X AXIS",GUILayout.Width(150));
		InvertAxis = GUILayout.Toggle(InvertAxis, "INVERT AXIS",GUILayout.Width(150));

		GUILayout.Label ("Steer Sensitivity",GUILayout.Width(100));
		// The slider keeps the tilt sensitivity between 1 and 10.
		steerSensitive = GUILayout.HorizontalSlider (steerSensitive, 1, 10,GUILayout.Width(150));


		GUILayout.EndHorizontal ();


				
				// Placed relative to the window: 200 pixels wide, centered horizontally and 70
				// pixels above the bottom; it undoes everything the pause in Update set.
				if (GUI.Button(new Rect(PauseWindowRect .width / 2 - 100, PauseWindowRect.height -70, 200, 50), "CONTINUE"))
				{
				Time.timeScale = 1;
				paused = false;
				TouchDriveManager.EnableTouch = true;
				}

				


		GUILayout.EndVertical();
	}

}
