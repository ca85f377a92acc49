/*
 * Handles the two choices on the lost screen: LoadLevels goes back to level selection, and Replay
 * restarts the same level through P_Levels.LoadSelectedLevel. Each reports the choice to
 * CYVEVOAnalytics.
 */
using UnityEngine;

public class P_YouLostScreen : GuiALRORIO<P_YouLostScreen>
{
    public int adCounter = 0;
    
    private void LoadLevels()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_Levels.PT);
                           
        ALRORIOSingleton<CYVEVOAnalytics>.I.OnYouFailedScreen();
    }

    private void Replay()
    {
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
                           
        ALRORIOSingleton<CYVEVOAnalytics>.I.OnRestart();
    }
}
