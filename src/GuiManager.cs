using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows and hides the panels, and remembers the panels that Back returns to.
/// </summary>
public class GuiManager : ALRORIOSingleton<GuiManager>
{
    private readonly Stack<PanelTween> _panelsToGoBackTo = new Stack<PanelTween>();

    public void FadeOutAll()
    {
        foreach (PanelTween panel in Resources.FindObjectsOfTypeAll(typeof(PanelTween)))
        {
            panel.FadeOut();
        }
    }

    public void FadeInAShitTone(params PanelTween[] panels)
    {
        foreach (PanelTween panel in panels)
        {
            panel.FadeIn();
        }
    }

    public void PanelsToGoBackToLater(PanelTween panel)
    {
        _panelsToGoBackTo.Push(panel);
    }

    /// <summary>
    /// Shows only the last remembered panel and forgets it; with nothing remembered nothing changes.
    /// </summary>
    public void GoBack()
    {
        if (_panelsToGoBackTo.Count == 0)
        {
            return;
        }
        FadeOutAll();
        FadeInAShitTone(_panelsToGoBackTo.Pop());
    }
}
