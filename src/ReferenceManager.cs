using UnityEngine;

/// <summary>
/// The scripts of the vehicle being driven, and the scene's score system.
/// </summary>
public class ReferenceManager : ALRORIOSingleton<ReferenceManager>
{
    public CarControl carControl;
    public PlayerHealth playerHealth;
    public Player player;
    [Tooltip("This is the score system of the scene")]
    public ScoreSystem scoreSystem;

    /// <summary>
    /// Takes the vehicle scripts from the vehicle selected in VehicleSelection.
    /// </summary>
    public void RefreshRefrences()
    {
        GameObject vehicle = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle;
        carControl = vehicle.GetComponent<CarControl>();
        playerHealth = vehicle.GetComponent<PlayerHealth>();
        player = vehicle.GetComponent<Player>();
    }
}
