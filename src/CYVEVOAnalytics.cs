/*
 * Reports menu and round events to analytics. Each method sends exactly one design event under a
 * fixed name, and callers reach it through the singleton I. Difficulty is the only method whose
 * event name depends on its argument.
 */
using UnityEngine;

/// <summary>
/// Sends one analytics design event for each thing the player does in the menus.
/// </summary>
public class CYVEVOAnalytics : ALRORIOSingleton<CYVEVOAnalytics>
{
    /// <summary>
    /// The enum value is turned into text by its member name and appended after "Difficulty:", so
    /// each difficulty gets its own event name.
    /// </summary>
    public void Difficulty(P_Difficulty.Difficulty difficulty) { GA.API.Design.NewEvent("Difficulty:" + difficulty); }

    public void OnRestart() { GA.API.Design.NewEvent("Restart"); }

    public void OnLevelSelectionMenu() { GA.API.Design.NewEvent("LevelSelectionMenu"); }

    public void OnMainMenu() { GA.API.Design.NewEvent("MainMenu"); }

    public void OnYouFailedScreen() { GA.API.Design.NewEvent("YouFailedScreen"); }

    public void OnLevelCompleted() { GA.API.Design.NewEvent("LevelCompleted"); }

    public void RatedApp() { GA.API.Design.NewEvent("RatedApp"); }

    public void DidNotRateApp() { GA.API.Design.NewEvent("DidNotRateApp"); }

    public void OnLoadingScreen() { GA.API.Design.NewEvent("LoadingScreen"); }

    public void OnHowToPlayPressed() { GA.API.Design.NewEvent("HowToPlayPressed"); }

    public void OnOptionsPressed() { GA.API.Design.NewEvent("OptionsPressed"); }

    public void OnCreditsPressed() { GA.API.Design.NewEvent("CreditsPressed"); }

    public void OnViewHighscores() { GA.API.Design.NewEvent("ViewHighscores"); }

    public void OnSubmittedScores() { GA.API.Design.NewEvent("SubmittedScores"); }

    public void OnDidNotSubmitScores() { GA.API.Design.NewEvent("DidNotSubmitScores"); }
}
