using UnityEngine;

/// <summary>
/// On a level button: passes the UI's click messages on to whoever listens.
/// </summary>
public class LevelButtonMessage : MonoBehaviour
{
    public System.Action OnLevelSingleClick;
    public System.Action OnLevelDoubleClick;

    private void OnClick()
    {
        if (OnLevelSingleClick != null)
        {
            OnLevelSingleClick();
        }
    }

    private void OnDoubleClick()
    {
        if (OnLevelDoubleClick != null)
        {
            OnLevelDoubleClick();
        }
    }
}
