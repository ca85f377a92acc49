using UnityEngine;

/// <summary>
/// Each option records the difficulty, may scale the current level's star times, logs it and loads
/// the level.
/// </summary>
public class P_Difficulty : GuiALRORIO<P_Difficulty> {

    public bool selectedDifficultyBefore = false;

	//Enumeration of different difficulties
	public enum Difficulty
    {
        Easy,
        Medium,
        Hard,
        Practise
    }
	//Enumeration value of Selected Difficulty
	[Tooltip("This is the difficulty the player will select, this determines the time required for stars look in the code you will see four methods and see how it was done")]
    public Difficulty SelectedDifficulty;

	//Method to be called when Easy is selected by player
    private void Easy()
    {
        SelectedDifficulty = Difficulty.Easy;
        // Set before loading so later level picks skip this screen and load directly.
        selectedDifficultyBefore = true;
        ALRORIOSingleton<MinuteCounter>.I.canCount = true;
        // Easy scales both star times to 80% of their current value, e.g. 50 becomes 40.
        ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.Star2Time *= 0.8f;     //Decrement time for 2 star
        ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.Star3Time *= 0.8f;     //Decrement time for 3 star
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
        ALRORIOSingleton<CYVEVOAnalytics>.I.Difficulty(Difficulty.Easy);
    }

	//Method to be called when Medium is selected by player
    private void Medium()
    {
        // Medium keeps the star times as set on the level.
        selectedDifficultyBefore = true;
        SelectedDifficulty = Difficulty.Medium;
        ALRORIOSingleton<MinuteCounter>.I.canCount = true;
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
        ALRORIOSingleton<CYVEVOAnalytics>.I.Difficulty(Difficulty.Medium);
    }

	//Method to be called when Hard is selected by player
    private void Hard()
    {
        selectedDifficultyBefore = true;
        SelectedDifficulty = Difficulty.Hard;
        ALRORIOSingleton<MinuteCounter>.I.canCount = true;
        // Hard scales both star times to 110%, e.g. 50 becomes 55.
        ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.Star2Time *= 1.1f;
        ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.Star3Time *= 1.1f;
        ALRORIOSingleton<CYVEVOAnalytics>.I.Difficulty(Difficulty.Hard);
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();

    }
    //Method to be called when Practice is selected by player
    private void Practice()
    {
        selectedDifficultyBefore = true;
        SelectedDifficulty = Difficulty.Practise;
        ALRORIOSingleton<CYVEVOAnalytics>.I.Difficulty(Difficulty.Practise);
        // Practice is the only option that turns counting off; star times stay unchanged.
        ALRORIOSingleton<MinuteCounter>.I.canCount = false;
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
    }
}
