using UnityEngine;

/// <summary>
/// The vehicles the player can drive, the one looked at in the selection screen and the one chosen.
/// </summary>
public class VehicleSelection : ALRORIOSingleton<VehicleSelection>
{
    public GameObject[] PlayableVehicles;
    public int currentVehicleIndex;
    public GameObject SelectedVehicle;

    /// <summary>
    /// Moves to the next vehicle, back to the first after the last.
    /// </summary>
    public void SelectNextVehicle()
    {
        currentVehicleIndex = (currentVehicleIndex + 1) % PlayableVehicles.Length;
    }
}
