/*
 * Fills the end-of-level score screen. UpdateGUI sets three star sprites from the star count and
 * starts CR_ShowFinalScore, which counts the label up toward the round score over many frames and
 * then writes the exact value. Continue leaves the screen: in Practise difficulty it goes back to
 * the level list; otherwise it shows the loading screen and starts its Wait coroutine, which later
 * opens the post-scores screen.
 */
using UnityEngine;
using System.Collections;

public class P_ScoreScreen : GuiALRORIO<P_ScoreScreen>
{
    [Tooltip("This is the label that will display the score on this screen, NOT on the hud")]
    public UILabel scoreLabel;
    [Tooltip("This is for the grade the player will achieve, NOTE this label will be found in this object")]
    public UILabel gradeText;
    
    [SerializeField]
    [Tooltip("This is the stars that will be on the game Object MainMenu->Camera->P_ScoreScreen, DO NOT add the stars from Levels")]
    private UISprite star1;
    [SerializeField]
    [Tooltip("This is the stars that will be on the game Object MainMenu->Camera->P_ScoreScreen, DO NOT add the stars from Levels")]    
    private UISprite star2;
    [SerializeField]
    [Tooltip("This is the stars that will be on the game Object MainMenu->Camera->P_ScoreScreen, DO NOT add the stars from Levels")]
    private UISprite star3;

    [Tooltip("This is the sound that will be played when you complete a level, imagine a cheer")]
    public AudioClip scoreSound;
        
    public void UpdateGUI(int starsCnt)
    {
        if (scoreLabel == null)
        {
            // Looks up the label by its scene path when none was set in the inspector.
            scoreLabel = GameObject.Find("MainMenu/Camera/P_ScoreScreen/Centre/Text/ScoreTitle/Score").GetComponent<UILabel>();
        }
        // Started after the lookup: a round score of 0 sets the label before the first yield.
        StartCoroutine(CR_ShowFinalScore());
        // A count outside 0 to 3 matches no case and leaves the sprites as they were.
        switch (starsCnt)
        {
            case 0:
                star1.spriteName = "StarGreyed";
                star2.spriteName = "StarGreyed";
                star3.spriteName = "StarGreyed";
                break;
            case 1:
                star1.spriteName = "Star copy";
                star2.spriteName = "StarGreyed";
                star3.spriteName = "StarGreyed";
                break;
            case 2:
                star1.spriteName = "Star copy";
                star2.spriteName = "Star copy";
                star3.spriteName = "StarGreyed";
                break;
            case 3:
                star1.spriteName = "Star copy";
                star2.spriteName = "Star copy";
                star3.spriteName = "Star copy";
                break;
        }
    }
    
    // Coroutine to display the changes on our score, so it doesn't just pop up in front of the player.
    private IEnumerator CR_ShowFinalScore()
    {
        float amount = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.roundScore;
        float current = 0f;
        while (amount > 0.5f)
        {
            yield return new WaitForEndOfFrame();
            // Each frame moves 2% of what remains, so the count slows as it nears the end. A score
            // of 1000 adds 20, then 19.6, and needs about 377 frames to bring the remainder under
            // 0.5.
            float add = amount*0.02f;
            current += add;
            amount-=add;
            // The format pads to three digits, so 20 shows as 020.
            string postGameLabelNewText = current.ToString("000");
            if (postGameLabelNewText != scoreLabel.text)
            {
                scoreLabel.text = postGameLabelNewText;
            }
        }
        // Writes the exact score because the loop stops up to 0.5 short, and a score of 0.5 or
        // less skips the loop entirely.
        scoreLabel.text = ALRORIOSingleton<ReferenceManager>.I.scoreSystem.roundScore.ToString("000");
    }

    public void Continue()
    {
        // Practise goes straight back to level selection without the loading screen.
        if(ALRORIOSingleton<P_Difficulty>.I.SelectedDifficulty == P_Difficulty.Difficulty.Practise)
        {
            Debug.Log("Display an add");
            ALRORIOSingleton<GuiManager>.I.FadeOutAll();
            ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_Levels.PT);
            ALRORIOSingleton<CYVEVOAnalytics>.I.OnLevelSelectionMenu();

        }
        else
        {
            Debug.Log("Display an add");
            
            ALRORIOSingleton<GuiManager>.I.FadeOutAll();
            ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_LoadingScreen.PT);
                                    
            ALRORIOSingleton<CYVEVOAnalytics>.I.OnLoadingScreen();
            
            // Started on the P_LoadingScreen component, so Wait runs on that object and not on
            // this one.
            ALRORIOSingleton<P_LoadingScreen>.I.StartCoroutine(ALRORIOSingleton<P_LoadingScreen>.I.Wait());
            
        }
    }
}
