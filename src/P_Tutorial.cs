using UnityEngine;

public class P_Tutorial : GuiBMB<P_Tutorial> {
	/// <summary>
	/// Leaving the tutorial always goes to the main menu.
	/// </summary>
	void Continue (){
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_MainMenu.PT);
        GMWAnalytics.I.OnMainMenu();
	}
}
