using UnityEngine;

/// <summary>
/// The HUD's steering wheel, on while the wheel controls are used in a round.
/// </summary>
public class TouchWheel : MonoBehaviour
{
}
