// Stand-in for the touch-drive kit's manager: its on-screen touch items (pressed by the host) and
// its control templates with the three flags each template's name implies. Nothing is drawn.
using UnityEngine;

public class TouchDriveManagerBase : MonoBehaviour
{
	public enum TouchItemName { Wheel, Throttle, Brake }

	public enum eControlTemplate
	{
		ThrottleTilt_Steer,
		ThrottleButton_Steer,
		ThrottleWheel_Steer,
		BrakeTilt_Steer,
		BrakeButton_Steer,
		BrakeWheel_Steer,
		ThrottleBrake1Tilt_Steer,
		ThrottleBrake2Tilt_Steer,
		ThrottleBrakeButton_Steer,
		ThrottleBrakeWheel_Steer,
		ShifterOnly
	}
}

public class TouchItem
{
	public bool IsPressed;
	/// <summary>The wheel's turn, -1..1.</summary>
	public float CurrentFloat;
}

public class TouchDriveManager : TouchDriveManagerBase
{
	public TouchItem[] TouchItems;
	public eControlTemplate ControlTemplate;
	public bool _EnableAutoThrottle;
	public bool _EnableTiltSteer;
	public bool _EnableAutoGear;
	public bool FlipPositions;
	public bool EnableTouch = true;

	public TouchItem Brake { get { return GetTouchItem(TouchItemName.Brake); } }

	public TouchItem GetTouchItem(TouchItemName name)
	{
		return TouchItems[(int)name];
	}

	/// <summary>
	/// Brake-only templates and the shifters drive with auto throttle, tilt templates steer by tilt,
	/// and all but the shifters shift gears by themselves.
	/// </summary>
	public void SwitchTemplate(eControlTemplate template)
	{
		ControlTemplate = template;
		string name = template.ToString();
		_EnableAutoThrottle = name.StartsWith("Brake") || template == eControlTemplate.ShifterOnly;
		_EnableTiltSteer = name.Contains("Tilt");
		_EnableAutoGear = template != eControlTemplate.ShifterOnly;
	}
}
