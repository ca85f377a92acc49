/*
 * Each main-menu handler except Back logs a CYVEVOAnalytics event, fades out every panel and fades
 * in its target panel through GuiManager. Levels, options, credits and high scores also pass this
 * panel to PanelsToGoBackToLater, so that Back can return here.
 */
using UnityEngine;

public class P_MainMenu : GuiALRORIO<P_MainMenu> {
	public void StartGame (){
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_Levels.PT);
		GuiManager.I.PanelsToGoBackToLater (PT);
        CYVEVOAnalytics.I.OnLevelSelectionMenu();
	}

	/// <summary>
	/// Unlike the other handlers, Tutorial does not call PanelsToGoBackToLater.
	/// </summary>
	public void Tutorial (){
        CYVEVOAnalytics.I.OnHowToPlayPressed();
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_Tutorial.PT);
	}

	public void Options (){
        CYVEVOAnalytics.I.OnOptionsPressed();
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_Options.PT);
		GuiManager.I.PanelsToGoBackToLater (PT);
	}

	public void Credits (){
        CYVEVOAnalytics.I.OnCreditsPressed();
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_Credits.PT);
		GuiManager.I.PanelsToGoBackToLater (PT);
	}

    public void HighScores() {
		CYVEVOAnalytics.I.OnViewHighscores();

		GuiManager.I.PanelsToGoBackToLater(PT);
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone(P_HighScores.PT);
	}

	public void Back(){
		GuiManager.I.GoBack ();
	}
}
