/*
 * Lets the player pick a vehicle and shows whether the vehicle at the current index is the
 * selected one. It then moves the chosen vehicle to the level start and points the follow camera
 * at it.
 */
using UnityEngine;

public class P_VehicleSelection : GuiALRORIO<P_VehicleSelection> {
	[Tooltip("This is the text on the button SELECT")]
	public UILabel selectedVehicleText;

    void Start()
    {
        // The vehicle at the current index is selected as soon as this panel starts, so
        // SelectedVehicle is set before LoadLevels uses it.
        Application.targetFrameRate = 300;

        SelectVehicle();
    }

	public void SelectVehicle(){
		VehicleSelection.I.SelectedVehicle = VehicleSelection.I.PlayableVehicles [VehicleSelection.I.currentVehicleIndex];
		CheckIfVehicleIsAlreadySelected ();
		ReferenceManager.I.RefreshRefrences();
	}
	
	public void Next(){
		VehicleSelection.I.SelectNextVehicle();
		CheckIfVehicleIsAlreadySelected ();
		ReferenceManager.I.RefreshRefrences();
	}

	void CheckIfVehicleIsAlreadySelected () {
		if (VehicleSelection.I.SelectedVehicle == VehicleSelection.I.PlayableVehicles [VehicleSelection.I.currentVehicleIndex].gameObject) {
			selectedVehicleText.text = "Selected";
		} else {
			selectedVehicleText.text = "Select";
		}
	}
	
	public void LoadLevels(){
		P_Levels.I.mainCamera.SetActive (true);
		P_Levels.I.vehicleSelectionCamera.SetActive (false);
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_Levels.PT);
		// The vehicle is placed before the camera target is set. Its position comes from the
		// starting transform, but its rotation comes from that transform's localRotation.
		PlaceVehicleAtStartingPosition ();
		CamSmoothFollow.I.target = VehicleSelection.I.SelectedVehicle.GetComponent<Transform>();
        CYVEVOAnalytics.I.OnLevelSelectionMenu();
    }

	public void PlaceVehicleAtStartingPosition(){

		VehicleSelection.I.SelectedVehicle.transform.position = P_Levels.I.startingPosition.position;
		VehicleSelection.I.SelectedVehicle.transform.rotation = P_Levels.I.startingPosition.localRotation;
	}

	public void EnableSelectedVehicle(){
		ReferenceManager.I.carControl.readUserInput = true;
	}
}
