using UnityEngine;

/// <summary>
/// Stands on the level's parking spot. When the vehicle of a round comes to rest on it, facing the
/// way the level asks, the level is completed once.
/// </summary>
public class ParkingChecker : ALRORIOSingleton<ParkingChecker>
{
    public enum TypeOfParking
    {
        Forward,
        Reverse
    }

    private const float REST_SPEED = 0.1f;

    [Tooltip("How far, in metres, the vehicle may stand from this spot and still be parked")]
    [SerializeField] private float tolerance = 1f;
    [Tooltip("How many degrees the vehicle may be turned from the way it must face")]
    [SerializeField] private float angleTolerance = 15f;

    private void Update()
    {
        Player player = ALRORIOSingleton<ReferenceManager>.I.player;
        if (!player.inGame || !IsParked(ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.transform))
        {
            return;
        }
        enabled = false;
        player.inGame = false;
        ALRORIOSingleton<GameManager>.I.DisablePlayer();
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_ScoreScreen>.PT);
        int stars;
        // The score reads the current level, so it is worked out before the level count moves on.
        ALRORIOSingleton<ReferenceManager>.I.scoreSystem.ScoreWorkOut(out stars);
        ALRORIOSingleton<P_Levels>.I.OnLevelComplete(stars);
        // RateApp is private to P_Levels and is reached by message, as the buttons reach theirs.
        ALRORIOSingleton<P_Levels>.I.SendMessage("RateApp");
    }

    /// <summary>
    /// At rest on this spot, facing this spot's way (Forward) or the other way (Reverse).
    /// </summary>
    private bool IsParked(Transform vehicle)
    {
        Vector3 facing = ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.ParkingType == TypeOfParking.Forward ? transform.forward : -transform.forward;
        return vehicle.rigidbody.velocity.magnitude < REST_SPEED
            && Vector3.Distance(vehicle.position, transform.position) <= tolerance
            && Vector3.Angle(vehicle.forward, facing) <= angleTolerance;
    }
}
