using UnityEngine;

/// <summary>
/// Starts and stops the player's control of the vehicle and the countdown of a round.
/// </summary>
public class GameManager : ALRORIOSingleton<GameManager>
{
    public void EnablePlayer()
    {
        ALRORIOSingleton<ReferenceManager>.I.carControl.readUserInput = true;
        ALRORIOSingleton<MinuteCounter>.I.enabled = true;
    }

    /// <summary>
    /// Stops the vehicle and the countdown, so a timed-out round shows the lost screen once.
    /// </summary>
    public void DisablePlayer()
    {
        ALRORIOSingleton<ReferenceManager>.I.carControl.DisableUserInput();
        ALRORIOSingleton<ReferenceManager>.I.carControl.StopCar();
        ALRORIOSingleton<MinuteCounter>.I.enabled = false;
    }

    /// <summary>
    /// Ends any round under way; LoadSelectedLevel starts the next one after this.
    /// </summary>
    public void GetGameReady()
    {
        ALRORIOSingleton<ReferenceManager>.I.player.inGame = false;
        ALRORIOSingleton<ParkingChecker>.I.enabled = false;
    }
}
