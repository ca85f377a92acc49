using UnityEngine;

/// <summary>
/// The UI kit's colour codes.
/// </summary>
public static class ColorExtensions
{
    /// <summary>
    /// The colour as the UI kit's text colour code, "[ffffff]" for white.
    /// </summary>
    public static string Hex(this Color color)
    {
        return "[" + Mathf.RoundToInt(color.r * 255).ToString("x2") + Mathf.RoundToInt(color.g * 255).ToString("x2") + Mathf.RoundToInt(color.b * 255).ToString("x2") + "]";
    }
}
