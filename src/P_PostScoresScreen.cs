/*
 * Posts the round score under a typed name to BratalinAPI and reports progress on a status label.
 * The actOnPostScores flag guards the request: PostScores sets it after sending, and PostSuccess
 * and PostFail do nothing unless it is set. A second press while a post is in progress is
 * therefore ignored, and a late callback that arrives after Continue is dropped.
 */
using UnityEngine;

public class P_PostScoresScreen : GuiALRORIO<P_PostScoresScreen> {
    [Tooltip("This is the name of the player, you will find it on this object, if it is not named correctly check the labels and look for plater within the text field")]
    public UIInput playerName = null;
    [Tooltip("This is the label that will return the state of the post scores or get scores, it will return failure or non failure")]
    public UILabel _statusLabel;
    [Tooltip("This is the players current score that will be posted to the high scores")]
    public UILabel displayCurrentScore;

    bool actOnPostScores = false;

    /// <summary>
    /// Validation runs again on every text change, and the placeholder shows the operating-system
    /// user name.
    /// </summary>
    void Start() {
        playerName.onChange.Add(new EventDelegate(ValidateNameWithColor));
        playerName.defaultText = System.Environment.UserName;
    }

    void ValidateNameWithColor()
    {
        playerName.activeTextColor = BratalinAPI.I.IsValidFieldString(playerName.value) ? Color.green : Color.red;
    }

	public void PostScores () {
        if (actOnPostScores) return;

        // An invalid name stops here with the flag still clear, so the player can fix it and press
        // again.
        if (!BratalinAPI.I.IsValidFieldString(playerName.value))
        {
            _statusLabel.text = "Invalid name! Please don't use special characters or spaces.";
            return;
        }

        BratalinAPI.I.PostHighscores(new HighScore(playerName.value, ReferenceManager.I.scoreSystem.roundScore), P_Levels.I.lastLevelPlayed, PostSuccess, PostFail);
        
        actOnPostScores = true;
        _statusLabel.text = "Posting...";
	}
	
	public void PostSuccess (){
        if (!actOnPostScores)
            return;

        actOnPostScores = false;

	    _statusLabel.text = "Post successful!";
        // The high-score level selector is set to the level just played before the score panels
        // fetch scores.
        P_HighScores.I.levels.value = P_Levels.I.lastLevelPlayed.ToString();
        P_ShowScoresScreen.I.GetScores();
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_HighScores.PT);
		P_HighScores.I.GetScores ();
        CYVEVOAnalytics.I.OnSubmittedScores();
    }
	
	public void PostFail (System.Exception e){
        if (!actOnPostScores)
            return;
        actOnPostScores = false;

        _statusLabel.text = "Posting failed. Sorry about that. Please try again later.";
	}

	public void Continue (){
        // Clearing the flag makes any callback still pending from an earlier post return without
        // touching the screen.
        actOnPostScores = false;
        MinuteCounter.I.canCount = true;
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone(P_Levels.PT);
		ReferenceManager.I.scoreSystem.ResetScore();
        CYVEVOAnalytics.I.OnDidNotSubmitScores();
    }
}
