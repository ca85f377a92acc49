using UnityEngine;

/// <summary>
///      This is for the minute counter to work out the timing of the player
///      throughout the entire game, this will be from the start of the game
///      to the end and will be used in the score systems at the end game so
///      that we print off the correct figures
/// </summary>
public class MinuteCounter : ALRORIOSingleton<MinuteCounter>
{

    /// <summary>
    ///     This is the current timer.
    ///     There is no need to set it from here.
    ///     It gets set within the levels panel in the main menu
    /// </summary>
    [Tooltip("This is the current timer.\nThere is no need to set it from here.\nIt gets set within the levels panel in the main menu")]
    public float timer = 0.0f;

    /// <summary>
    ///     This is the timer we use for analytics
    ///     In Analytics.cs we access it
    /// </summary>
    [Tooltip("This is the timer we use for analytics\n In Analytics.cs we access it")]
    private float analyticsTimer;

    /// <summary>
    ///     This is the label we use within P_Hud
    ///     if this is not on you will find it there
    /// </summary>
    [Tooltip("This is the label we use within P_Hud\n if this is not on you will find it there")]
    public UILabel timerLabel;

    /// <summary>
    ///     This is the minutes here, D not mess with this :) 
    ///     used for the minute count down
    /// </summary>
    private float minutes;

    /// <summary>
    ///     This is the amount of seconds we have
    ///     I know this is trivial :) 
    ///     Again do not set this here it is done within
    ///     Levels
    /// </summary>
    [Tooltip("This is the amount of seconds we have\n I know this is trivial :) \n Again do not set this here it is done within\nLevels")]
    public float seconds;

    /// <summary>
    ///     This is a little hack
    ///     I do this so that when in practice mode you cannot count down
    ///     and lose the game
    /// </summary>
    [Tooltip("This is a little hack\n I do this so that when in practice mode you cannot count down\n and lose the game")]
    public bool canCount=false;

    /// <summary>
    ///     Here we simply set up the counter goodness
    /// </summary>
	void Start () 
    {
        // The HUD label is found by its full hierarchy path, so renaming or moving any object on
        // that path leaves Find returning null.
        this.timerLabel = GameObject.Find("MainMenu/Camera/P_HUD/Top/Label").GetComponent<UILabel>();
	}
	
    /// <summary>
    ///     heres what we do here, we do a little hack that sorts out
    ///     the counter from counting down, and then from there it
    ///     sets the counter to be just that -- the counter
    ///     And when no time left it sorts all that bollocks out
    /// </summary>
	void Update () 
    {
        if (canCount)
        {
            // Subtracting the frame time keeps the countdown in real seconds whatever the frame
            // rate.
            timer -= Time.deltaTime;
            // Counts elapsed time upward alongside the countdown until ResetAnalyticsTimer clears
            // it.
            analyticsTimer += Time.deltaTime;
            // Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as "02:05".
            minutes = Mathf.FloorToInt(timer / 60F);
            seconds = Mathf.FloorToInt(timer - minutes * 60);
            this.timerLabel.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            // This fires on any timer at or below zero, including a timer that was never set above
            // zero before counting started.
            if (timer <= 0)
            {
                // The player is disabled and inGame is cleared in the same frame that the lost
                // screen is faded in.
                ALRORIOSingleton<GameManager>.I.DisablePlayer();
                ALRORIOSingleton<GuiManager>.I.FadeOutAll();
                ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_YouLostScreen>.PT);
                Debug.Log("GameLost Because we ran out of time or did not set the timer");
                ALRORIOSingleton<ReferenceManager>.I.player.inGame = false;
            }
        }
        else
        {
            // Whenever the counter is stopped, the label reads Practice Mode instead of a time.
            this.timerLabel.text = "Practice Mode";
        }
	}

    /// <summary>
    /// Only the elapsed analytics time is cleared; the countdown itself is untouched.
    /// </summary>
    public void ResetAnalyticsTimer()
    {
        analyticsTimer = 0;
    }
}
