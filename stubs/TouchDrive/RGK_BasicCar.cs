// Stand-in for the touch-drive kit's car (a plain car, no physics): its engine revs follow the
// throttle and ShiftGears picks a gear from the revs; steering turns nothing.
using UnityEngine;

public class RGK_BasicCar : MonoBehaviour
{
	const float IdleRpm = 800, MaxRpm = 6000;

	public float[] GearRatio = { 3.5f, 2.1f, 1.4f, 1.0f, 0.8f };
	public int EngineGear;
	public float MaxSteer = 30;
	public float Speed;
	public float Rpm = IdleRpm;
	public bool IsReversing;

	public void ApplyDrive(float throttle, float brake, bool handbrake)
	{
		Rpm = IdleRpm + (MaxRpm - IdleRpm) * throttle;
	}

	public void ApplySteer(float steer) { }

	/// <summary>Up a gear at high revs, down at low revs.</summary>
	public void ShiftGears()
	{
		if (Rpm > 0.8f * MaxRpm && EngineGear < GearRatio.Length - 1) EngineGear++;
		else if (Rpm < 2 * IdleRpm && EngineGear > 0) EngineGear--;
	}
}
