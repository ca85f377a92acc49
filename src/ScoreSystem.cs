using UnityEngine;

/// <summary>
///      This is the main score system within the game, it pretty much sorts out
///      work out the correct score and also all of the things through the 
///      end af the round
/// </summary>
public class ScoreSystem : MonoBehaviour
{

    /// <summary>
    ///     This is the score you hve gotten for the round
    /// </summary>
    [Tooltip("This is the score you hve gotten for the round")]
    public int roundScore = 0;

    /// <summary>
    ///     This is the total score at the end of the round
    /// </summary>
    [Tooltip("This is the total score at the end of the round")]
    public int totalScore = 0;


    /// <summary>
    ///     This is the time left for the score work out
    /// </summary>
    [Tooltip("This is the time left for the score work out")]
    private float timeLeft = 0;

    /// <summary>
    ///     This is the public score reset, at the end of the game this is used
    /// </summary>
    public void ResetScore()
    {
        this.roundScore = 0;
    }

    /// <summary>
    ///     A function that is used to add points to the round score
    ///     -- Will be used for coins and other types of score addition
    /// </summary>
    /// <param name="amount"></param>
    public void AddScore(int amount)
    {
        this.roundScore = this.roundScore + amount;
    }

    /// <summary>
    ///     What this does is, it is called at the ending of the round and 
    ///     this sorts out the grade, what the time left is and everything 
    ///     else :)
    /// </summary>
    /// <param name="starsCnt">This is the number of stars at the end of the round</param>
    public void ScoreWorkOut(out int starsCnt)
    {
        // The countdown's remaining seconds are read once here; every star and score value below
        // comes from this snapshot.
        this.timeLeft = ALRORIOSingleton<MinuteCounter>.I.timer;
        // A level with no positive Star3Time falls back to a 5 second threshold, and one with no
        // positive Star2Time to 3 seconds.
        float star3time = (ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.Star3Time > 0) ? ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.Star3Time : 5;
        float star2time = (ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.Star2Time > 0) ? ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.Star2Time : 3;
        // Three stars need strictly more time than the threshold, while two stars also accept an
        // exact match.
        if(this.timeLeft > star3time)
        {
            starsCnt = 3;
            ALRORIOSingleton<P_ScoreScreen>.I.gradeText.text = "Time Keeper";
        }
        else if(this.timeLeft >= star2time)
        {
            starsCnt = 2;
            ALRORIOSingleton<P_ScoreScreen>.I.gradeText.text = "Amatuer";
        }
        else
        {
            starsCnt = 1;
            ALRORIOSingleton<P_ScoreScreen>.I.gradeText.text = "Always Late!";
        }
        // The cast truncates the time before multiplying, so 7.9 seconds at three stars gives 7 *
        // 3 = 21.
        this.totalScore = (int)this.timeLeft * starsCnt;
        CalculateEndOfRoundScore(totalScore);
        ALRORIOSingleton<P_ScoreScreen>.I.UpdateGUI(starsCnt);
    }

    /// <summary>
    ///     This simply what it does is it sorts out the score from the 
    ///     round of what is left and adds it to the current
    /// </summary>
    public void CalculateEndOfRoundScore(int amount)
    {
        // Practice rounds, where canCount is false, add nothing to the round score and store
        // nothing.
        if (ALRORIOSingleton<MinuteCounter>.I.canCount)
        {
            // The integer Random.Range excludes its maximum, so the factor is 10, 11 or 12, and 21
            // becomes 210 to 252.
            roundScore += amount * Random.Range(10, 13);
            // A level's first counted round stores its score as the best so far.
            if (!PlayerPrefs.HasKey("LevelGui " + ALRORIOSingleton<P_Levels>.I.CurrentLevelGui))
            {
                PlayerPrefs.SetInt("LevelGui " + ALRORIOSingleton<P_Levels>.I.CurrentLevelGui, roundScore);
            }
            int previousScore = PlayerPrefs.GetInt("LevelGui " + ALRORIOSingleton<P_Levels>.I.CurrentLevelGui);
            // A stored best is only replaced by a higher round score.
            if (previousScore < roundScore)
                PlayerPrefs.SetInt("LevelGui " + ALRORIOSingleton<P_Levels>.I.CurrentLevelGui, roundScore);
        }
        this.totalScore = 0;
    }
}
