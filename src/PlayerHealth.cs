using UnityEngine;

/// <summary>
/// The vehicle's health; 100 is full.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public float MPlayerHealth = 100;

    public void ResetHealth()
    {
        MPlayerHealth = 100;
    }
}
