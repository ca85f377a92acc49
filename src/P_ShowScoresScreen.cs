/*
 * Fetches highscores for the last played level through BratalinAPI and shows them in a user column
 * and a score column. A placeholder row and status text show while the request is pending. On
 * success both columns are replaced and the refresh time is shown; on failure only the status text
 * changes. LoadLevels goes back to level selection and resets the round score.
 */
using UnityEngine;
using System;
using System.Linq;

public class P_ShowScoresScreen : GuiALRORIO<P_ShowScoresScreen>
{
    [Tooltip("These are the labels required for the show score screen, you will find them in this object in the inspector")] 
    public UILabel hsUser;
    [Tooltip("These are the labels required for the show score screen, you will find them in this object in the inspector")] 
    public UILabel hsScoreLabel;
    [Tooltip("These are the labels required for the show score screen, you will find them in this object in the inspector")] 
    public UILabel hsLevelNum;
    [Tooltip("This is the status label that will let us and the players know if posting was successfull")]
    public UILabel _statusLabel;

    public void GetScores()
    {
        hsLevelNum.text = " Level " + ALRORIOSingleton<P_Levels>.I.lastLevelPlayed;
        ALRORIOSingleton<BratalinAPI>.I.GetHighscores(ALRORIOSingleton<P_Levels>.I.lastLevelPlayed, 10, GetSuccess, GetFailed);
        DisplayHighscores(new HighScore[] {new HighScore("...", 0)});
        _statusLabel.text = "Getting awesome highscores...";
    }
	
    private void GetSuccess(HighScore[] hs)
    {
        DateTime now = DateTime.Now;
        // Only the seconds are zero-padded, so 9:05:07 shows as 9.5.07.
        _statusLabel.text = "Refreshed highscores at " + now.Hour + "." + now.Minute + "." + now.Second.ToString("00");
        DisplayHighscores(hs);
    }

    private void GetFailed(Exception e)
    {
        _statusLabel.text = "We couldn't fetch the highscores for you. Sorry about that. Please try again later.";
    }
	
    private void DisplayHighscores(HighScore[] highScores)
    {
        string hex = Color.white.Hex();
        // Both columns start from a header line plus a white colour string and add one line per
        // entry, so each user lines up with their score on the same row.
        hsUser.text = highScores.Aggregate("Player ------\n" + hex, (current, highScore) => current + (highScore.User + "\n"));
        hsScoreLabel.text = highScores.Aggregate("------ Score\n" + hex, (current, highScore) => current + (highScore.Score + "\n"));
    }

    public void LoadLevels()
    {
        ALRORIOSingleton<CYVEVOAnalytics>.I.OnLevelSelectionMenu();
        
        // Lets the minute counter run again before the level list is shown.
        ALRORIOSingleton<MinuteCounter>.I.canCount = true;
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_Levels.PT);
        ALRORIOSingleton<ReferenceManager>.I.scoreSystem.ResetScore();
    }
}
