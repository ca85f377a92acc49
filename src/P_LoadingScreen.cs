/*
 * Shows the loading screen for three seconds through Wait, then copies the round score into the
 * post-scores label and switches to that screen. ClickedBratalin opens an external web page.
 */
using System.Collections;
using UnityEngine;

public class P_LoadingScreen : GuiALRORIO<P_LoadingScreen>
{
    public int adCounter = 0;
    
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);
        
        ALRORIOSingleton<P_PostScoresScreen>.I.displayCurrentScore.text = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.roundScore.ToString();

        ALRORIOSingleton<GuiManager>.I.FadeOutAll();

        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_PostScoresScreen.PT);
    }
    public void ClickedBratalin()
    {
        Application.OpenURL("http://www.publisher.example/?utm_source=PARKIT_3D_SCHOOL_BUS_GAME&utm_medium=CPC&utm_content=PUBLISHER_LOGO&utm_campaign=GAME");
    }

}
