/*
 * Continue unpauses through the player. MainMenu shows the main menu, disables the player, readies
 * the game and clears the paused flag.
 */
using UnityEngine;

public class P_PauseMenu : GuiALRORIO<P_PauseMenu> {
	public void Continue(){
		ReferenceManager.I.player.UnPauseGame ();	
	}

	public void MainMenu(){
		GuiManager.I.FadeOutAll ();
		GuiManager.I.FadeInAShitTone (P_MainMenu.PT);
		GameManager.I.DisablePlayer ();
		GameManager.I.GetGameReady ();
		ReferenceManager.I.player.paused = false;
	}
}
