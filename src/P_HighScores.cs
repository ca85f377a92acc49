using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Shows up to ten online high scores for the level chosen in the popup list.
/// </summary>
public class P_HighScores : GuiALRORIO<P_HighScores>
{
    [Tooltip("This is the Labels required for the highscores, you will find them attached to this object in the hierarchy")]
    public UILabel hsUser;
    [Tooltip("This is the Labels required for the highscores, you will find them attached to this object in the hierarchy")]
    public UILabel hsScoreLabel;
    [Tooltip("This is the Labels required for the highscores, you will find them attached to this object in the hierarchy")]
    public UILabel hsLevelNum;
    [Tooltip("This is the label that will return the state of the post scores or get scores, it will return failure or non failure")]
    public UILabel _statusLabel;
    [Tooltip("This is the list of levels the player can check highscores on")]
    public UIPopupList levels;


    //Variable declaration of level
    private int levelSelected;

    //This function gets levelNum as the parameter and cast it to int and stores in levelSelected
    public void GetStringToInt(string levelNum)
    {
        // Throws if the text is not a plain integer.
        levelSelected = int.Parse(levelNum);
    }

    //This function preselects the last level played in the level list
    void Start()
    {
        // Starts on the last level played.
        levels.value = ALRORIOSingleton<P_Levels>.I.lastLevelPlayed.ToString();
    }

    //This function checks bratalin and get callback for getSucces and fail mathod
    public void GetScores()
    {
        hsLevelNum.text = " Level " + int.Parse(levels.value);
        GetStringToInt(levels.value);
        // Results arrive later through the success or failure callback.
        ALRORIOSingleton<BratalinAPI>.I.GetHighscores(levelSelected, 10, GetSuccess, GetFailed);
        // A placeholder row with score 0 is shown while the request is pending.
        DisplayHighscores(new HighScore[] { new HighScore("...", 0) });
        _statusLabel.text = "Getting awesome highscores...";
    }

    //This displays response message on the label
    void GetSuccess(HighScore[] hs)
    {
        DateTime now = DateTime.Now;
        // Time is shown as hour.minute.second with only minutes and seconds padded, e.g. 9.05.07.
        _statusLabel.text = "Refreshed highscores at " + now.Hour + "." + now.Minute.ToString("00") + "." + now.Second.ToString("00");

        DisplayHighscores(hs);
    }

    //This function displays error message on lable
    void GetFailed(Exception e)
    {
        // The same message covers every failure, including a level with no posted scores.
        _statusLabel.text = "We couldn't fetch the highscores for you.\nThere may not be any scores posted.";
    }

    void DisplayHighscores(HighScore[] highScores)
    {
        // Each label gets a header line, then one name or score per line in the order received.
        string headerColor = Color.white.Hex();

        //iterator over the highscore values
        hsUser.text = highScores.Aggregate("Player ------\n" + headerColor, (current, highScore) => (current + highScore.User + "\n"));
        hsScoreLabel.text = highScores.Aggregate("------ Score\n" + headerColor, (current, highScore) => (current + highScore.Score + "\n"));
    }

    //This function is used utilised go back to Level menu
    void Back()
    {
        ALRORIOSingleton<GuiManager>.I.GoBack();
        ALRORIOSingleton<CYVEVOAnalytics>.I.OnMainMenu();
    }
}
