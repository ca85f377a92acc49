using UnityEngine;

/// <summary>
/// The vehicle's player state: in a round or not, paused or not, and where the vehicle stood at the
/// start. The back key (Escape) pauses a round.
/// </summary>
public class Player : MonoBehaviour
{
    public bool inGame;
    public bool paused;
    public Vector3 startingPos;
    public Quaternion startingRot;

    private void Start()
    {
        startingPos = transform.position;
        startingRot = transform.rotation;
    }

    private void Update()
    {
        if (inGame && !paused && Input.GetKeyDown(KeyCode.Escape))
        {
            paused = true;
            Time.timeScale = 0;
            ALRORIOSingleton<GuiManager>.I.FadeOutAll();
            ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_PauseMenu>.PT);
        }
    }

    public void UnPauseGame()
    {
        paused = false;
        Time.timeScale = 1;
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_HUD>.PT);
    }
}
