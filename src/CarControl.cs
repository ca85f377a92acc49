using UnityEngine;

/// <summary>
/// The player's control of the vehicle: the chosen controls and whether input is read. The driving
/// itself is the engine's physics.
/// </summary>
public class CarControl : MonoBehaviour
{
    public enum PlayerSelectedControls
    {
        Gyro,
        Buttons,
        Wheel
    }

    public PlayerSelectedControls selectedControls;
    public bool readUserInput;
    public float brakeInput;
    public float handbrakeInput;

    public void DisableUserInput()
    {
        readUserInput = false;
    }

    public void StopCar()
    {
        rigidbody.velocity = Vector3.zero;
    }
}
