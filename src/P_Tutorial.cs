/*
 * Continue returns from the tutorial to the main menu and logs it.
 */
using UnityEngine;

public class P_Tutorial : GuiALRORIO<P_Tutorial> {
	void Continue (){
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_MainMenu.PT);
        CYVEVOAnalytics.I.OnMainMenu();
	}
}
