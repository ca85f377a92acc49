using UnityEngine;

/// <summary>
/// Fades its panel in and out through the panel's alpha. The object stays active, so a hidden
/// panel's coroutines keep running and GameObject.Find still finds it.
/// </summary>
public class PanelTween : MonoBehaviour
{
    public void FadeIn()
    {
        GetComponent<UIPanel>().alpha = 1;
    }

    public void FadeOut()
    {
        GetComponent<UIPanel>().alpha = 0;
    }
}
