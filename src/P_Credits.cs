using UnityEngine;

/// <summary>
/// The credits panel; its back button uses P_MainMenu.Back.
/// </summary>
public class P_Credits : GuiALRORIO<P_Credits>
{
}
