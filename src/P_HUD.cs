using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// In-game HUD: health bar, restart, return to level select and camera position cycling.
/// </summary>
public class P_HUD : GuiALRORIO<P_HUD> {


    [Tooltip("Attach the health bar to this object, the health bar will be found within this scripts gameobject")]
    public UISlider _healthBar;
    [Tooltip("This is the steering wheel you must place on here from with HUD - > Bottom Left")]
    public TouchWheel steeringWheel;

    //this class will allow the player to move between the different camera positions at run time. The height and distance
    //values are set in the inspector and cycled by pressing "C".

    //this class defines the possible values of these variables, and to an extent is a template for our camPostions
    [Serializable]
    public class CamPostions
    {
        public int camDistance;
        public int camHeight;
        
    }
    
    public CamPostions[] camPositions;

    [Tooltip("This is the current index the camera is at")]
    public int camIndex;

    public void UpdateHealthBar()
    {
		//scrollbar from 0-100 health
        _healthBar.value = ALRORIOSingleton<ReferenceManager>.I.playerHealth.MPlayerHealth / 100f;
    }

    //this executes a restart of the level. You may identify it by the labeling of HUD ->  Root -> Bottom Right -> Restart. It is attached via the 
    //on click events

    public void Restart()
    {
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
        ALRORIOSingleton<CYVEVOAnalytics>.I.OnRestart();
    }

    public void Levels()
    {
        // Steering, input and the countdown are turned off and the car stopped before the level
        // menu is shown.
        steeringWheel.enabled = false;
        ALRORIOSingleton<MinuteCounter>.I.enabled = false;
        ALRORIOSingleton<ReferenceManager>.I.carControl.DisableUserInput();
        ALRORIOSingleton<ReferenceManager>.I.carControl.StopCar();
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_Levels>.PT);
        ALRORIOSingleton<CYVEVOAnalytics>.I.OnLevelSelectionMenu();

    }
    //Update : This is the lifecylce method in order to pickup key for different camera settings

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            NextCam();

        }
    }

    private void NextCam()
    {   //Advance the camera index, wrapping back to the first position after the last one


        // Wraps to the first position after the last one, e.g. with three entries the index runs
        // 0, 1, 2, 0. An empty array still sets index 0 and the lookup below throws, so at least
        // one entry is required, and the main camera needs a CamSmoothFollow.
        if (camIndex < camPositions.Length - 1)
        {
            camIndex++;
        }
        else
        {
            camIndex = 0;
        }

		//Sets the camera values on the follow script

        Camera.main.GetComponent<CamSmoothFollow>().height = camPositions[camIndex].camHeight;

        Camera.main.GetComponent<CamSmoothFollow>().distance = camPositions[camIndex].camDistance;


    }
}
