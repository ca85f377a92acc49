using UnityEngine;

/// <summary>
/// Base of every panel: PT is the PanelTween that shows and hides the panel.
/// </summary>
public class GuiALRORIO<T> : ALRORIOSingleton<T> where T : MonoBehaviour
{
    public static PanelTween PT
    {
        get { return I.GetComponent<PanelTween>(); }
    }
}
