using UnityEngine;

/// <summary>
/// A hasBeenRated of 1 stops P_Levels.RateApp from showing this prompt again.
/// </summary>
public class P_RateUsScreen : GuiALRORIO<P_RateUsScreen>
{
    [Tooltip("If 0 we have not rated before if 1 we have rated")]
    public int hasBeenRated;
    [Tooltip("This is the link that the player will be re-directed too IF the press yes, check code for an example")]
    public string androidLink;
    [Tooltip("This is the link that the player will be re-directed too IF the press yes")]
    public string iosLink;

    private void Start()
    {
        // If we have rated the app before we wont see this screen again.
        if(PlayerPrefs.HasKey("RatedBefore"))
        hasBeenRated = PlayerPrefs.GetInt("RatedBefore");
    }


    private void YesToRateApp()
    {
        hasBeenRated = 1;
        PlayerPrefs.SetInt("RatedBefore", hasBeenRated);
#if UNITY_IOS
        Application.OpenURL(iosLink);
#else
        Application.OpenURL(androidLink);
#endif
        
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_ScoreScreen.PT);
        // Input is turned back on because the prompt coroutine in P_Levels turned it off.
        ALRORIOSingleton<ReferenceManager>.I.carControl.readUserInput = true;   
        
        ALRORIOSingleton<CYVEVOAnalytics>.I.RatedApp();
    } 
    
    private void NoToRateApp()
    {
        ALRORIOSingleton<CYVEVOAnalytics>.I.DidNotRateApp();
        
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_ScoreScreen.PT);
    }
    
}
