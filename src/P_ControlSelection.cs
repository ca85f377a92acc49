using UnityEngine;


/// <summary>
/// Each handler fades out the open screens, shows the difficulty screen and stores the chosen
/// control scheme on the car control.
/// </summary>
public class P_ControlSelection : GuiALRORIO<P_ControlSelection> {

    public bool selectedControlsBefore = false;

	//use this to trigger the gyro selection
	public void GyroSelected()
	{
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_Difficulty>.PT);
        ALRORIOSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Gyro;
    }

    //use this to trigger the buttons selection
    public void ButtonsSelected()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_Difficulty>.PT);
        ALRORIOSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Buttons;
    }


    //use this to trigger the steering wheel selection
    public void SteeringWheel()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_Difficulty>.PT);
        ALRORIOSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Wheel;
    }
}
