/*
 * Tracks level progression for the level-select screen. It reads the highest unlocked level from
 * PlayerPrefs, indexes the LevelGui children of the level table by their level number, and keeps a
 * 1-based CurrentLevelCnt that picks which LevelGui, map and timer are used. LoadSelectedLevel
 * loads the map for CurrentLevelCnt and puts the HUD, player, vehicle and camera into play.
 * OnLevelComplete records stars, advances and may unlock the next level, and wraps to level 1 and
 * the score screen after the last one. Start must run first, because it fills _levelsGui, which
 * CurrentLevelGui, AllStars and UpdateAllLevelGui all read.
 */
using System.Linq;
using UnityEngine;

public class P_Levels : GuiALRORIO<P_Levels>
{
    /// <summary>
    /// PlayerPrefs key that holds the highest unlocked level number; Start reads it and
    /// OnLevelComplete writes it.
    /// </summary>
    private const string CURRENT_LEVEL_STRING = "CurrentLevelGui";

    [Tooltip("The level table is in P_Levels please attach it here if it is not attached")]
    [SerializeField] private Transform _levelTableParent;

    [Tooltip("This is your starting position object that is used by the LEVEL EDITOR for your vehicles starting position on the map, it should be called StartingPosition")]
    public Transform startingPosition;

    [Tooltip("This is the amount of levels the player has played")]
    public int levelsPlayed;
    
    [Tooltip("This is the amount of levels you have")]
    public int CurrentLevelCnt;
    
    [SerializeField]
    [Tooltip("This is the map data, you would of created it the first time you created a project, find it and place it in here, it is a scriptable object")]
    private ImlLevelEditorData _mapData;
    
    [Tooltip("This is cached for the Highscores please do not change this variable at all in the inspector")]
    [HideInInspector]
    public int lastLevelPlayed = 1;
    
    private LevelGui[] _levelsGui;
    
    [Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
    public GameObject mainCamera;

    [Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
    public GameObject vehicleSelectionCamera;

    public int currentTry;
    
    /// <summary>
    /// Highest unlocked level, 1 when nothing has been saved yet, so on a first run only level 1 is
    /// open.
    /// </summary>
    public int LevelUnlockedCnt { get; private set; }

    private void Start()
    {
        // reset our values
        levelsPlayed = 0;
        
        GA.API.Design.NewEvent("Init");
        LevelUnlockedCnt = PlayerPrefs.GetInt(CURRENT_LEVEL_STRING, 1);
        _levelsGui = new LevelGui[_levelTableParent.childCount];
        for (int i = 0; i < _levelTableParent.childCount; i++)
        {
            var levelGui = _levelTableParent.GetChild(i).GetComponent<LevelGui>();
            levelGui.SetLevelNum();
            // Each child's LevelNum must be unique and between 1 and childCount: a number outside
            // that range falls outside the array, and a duplicate leaves another slot null.
            _levelsGui[levelGui.LevelNum - 1] = levelGui;
        }
        CurrentLevelCnt = LevelUnlockedCnt;
        // If the saved unlock count is past the last level, for example 11 with 10 levels, the
        // count is clamped to the last level so CurrentLevelGui stays in range.
        if (OnHighestLevel)
        {
            CurrentLevelCnt = _levelsGui.Length;
        }
    }

    public void OnLevelComplete(int stars)
    {
        // Stars are stored before CurrentLevelCnt moves, so they go to the level just finished.
        CurrentLevelGui.Stars = stars;
        levelsPlayed++;
        // Only finishing the highest unlocked level unlocks a new one. With 3 unlocked, finishing
        // level 3 saves 4, while finishing level 2 saves nothing.
        if (CurrentLevelCnt >= LevelUnlockedCnt)
        {
            PlayerPrefs.SetInt(CURRENT_LEVEL_STRING, ++LevelUnlockedCnt);
        }
        CurrentLevelCnt++;
        // With 10 levels and 10 unlocked, finishing level 10 makes both counts 11. This branch
        // then sets CurrentLevelCnt to 1 and LevelUnlockedCnt back to 10, while PlayerPrefs keeps
        // 11, which the clamp in Start handles.
        if (OnHighestLevel)
        // If the player has beat the last level, then return to the first level
        {
            CurrentLevelCnt = 1;
            LevelUnlockedCnt--;
            OnGameCompleted();
            ALRORIOSingleton<GuiManager>.I.FadeOutAll();
            ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_ScoreScreen.PT);
        }
        // Refreshes every level button after the star and unlock changes above.
        UpdateAllLevelGui();
        
        // The steering wheel is hidden between levels, and LoadSelectedLevel turns it back on.
        if (ALRORIOSingleton<ReferenceManager>.I.carControl.selectedControls == CarControl.PlayerSelectedControls.Wheel)
        {
            ALRORIOSingleton<P_HUD>.I.steeringWheel.enabled = false;
        }
        ALRORIOSingleton<ReferenceManager>.I.playerHealth.MPlayerHealth = 100;   
        
        ALRORIOSingleton<CYVEVOAnalytics>.I.OnLevelCompleted();
    }

    public void UpdateAllLevelGui()
    {
        foreach (var levelGui in _levelsGui)
        {
            levelGui.UpdateGui();
        }
    }

    public void LoadSelectedLevel()
    {
        _mapData.LoadLevel(CurrentLevelCnt);
        
        if (ALRORIOSingleton<ReferenceManager>.I.carControl.selectedControls == CarControl.PlayerSelectedControls.Wheel)
        {
            ALRORIOSingleton<P_HUD>.I.steeringWheel.enabled = true;
        }
        
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_HUD.PT);

        ALRORIOSingleton<GameManager>.I.GetGameReady();
        ALRORIOSingleton<GameManager>.I.EnablePlayer();
        // The countdown comes from the selected level's LevelGui, so CurrentLevelCnt must already
        // point at the level being loaded.
        ALRORIOSingleton<MinuteCounter>.I.timer = CurrentLevelGui.TimeToComplete;
        
        ALRORIOSingleton<MinuteCounter>.I.ResetAnalyticsTimer();
        ALRORIOSingleton<ReferenceManager>.I.playerHealth.ResetHealth();
        ALRORIOSingleton<P_HUD>.I.UpdateHealthBar();
        ALRORIOSingleton<ReferenceManager>.I.player.inGame = true;
        
        // Restores normal speed whenever time was slowed or stopped, for example a timeScale of 0
        // left by a pause.
        if (System.Math.Abs(Time.timeScale) < 1f)
        {
            Time.timeScale = 1;
        }
        ALRORIOSingleton<ParkingChecker>.I.enabled = true;

        // The vehicle is placed and the camera retargeted first, then ResetPlayer stops it, and
        // only then are references refreshed and the vehicle enabled.
        PlaceVehicleAtLevelStartingPosition();
        SetVehicleCameraTarget();
        ResetPlayer();

        EnableSelectedVehicleFromVehicleSelection();

        lastLevelPlayed = CurrentLevelCnt;
    }

    private void PlaceVehicleAtLevelStartingPosition()
    {
        ALRORIOSingleton<P_VehicleSelection>.I.PlaceVehicleAtStartingPosition();
    }

    private void SetVehicleCameraTarget()
    {
        ALRORIOSingleton<CamSmoothFollow>.I.target = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.GetComponent<Transform>();
    }
    
    private void EnableSelectedVehicleFromVehicleSelection()
    {
        ALRORIOSingleton<ReferenceManager>.I.RefreshRefrences();
        ALRORIOSingleton<P_VehicleSelection>.I.EnableSelectedVehicle();
    }
    /// <summary>
    /// Full brake and handbrake plus zero velocity make the vehicle start each level standing
    /// still.
    /// </summary>
    public void ResetPlayer()
    {
        ALRORIOSingleton<ReferenceManager>.I.carControl.brakeInput = 1;
        ALRORIOSingleton<ReferenceManager>.I.carControl.handbrakeInput = 1;
        ALRORIOSingleton<ReferenceManager>.I.player.rigidbody.velocity = Vector3.zero;
    }
    public LevelGui CurrentLevelGui
    {
        get { return _levelsGui[CurrentLevelCnt - 1]; }
    }

    /// <summary>
    /// Only unlocked levels count, so stars on locked levels are left out.
    /// </summary>
    public int AllStars
    {
        get { return _levelsGui.Where(l => l.IsUnlocked).Sum(l => l.Stars); }
    }

    public int AllStarsAvailable
    {
        // Three stars per level, for example 10 levels give 30.
        get { return _levelsGui.Length*3; }
    }

    private void OnGameCompleted()
    {
        Debug.LogError("YOU FUCKING WON!");
    }

    private bool OnHighestLevel
    {
        // True only when CurrentLevelCnt has gone one past the last level, which is the wrap
        // signal in OnLevelComplete.
        get { return CurrentLevelCnt > _levelsGui.Length; }
    }

    private void Back()
    {
        ALRORIOSingleton<GuiManager>.I.GoBack();
    }

    /// <summary>
    /// Waits one second, then shows the rate screen, turns off user input, stops the car and resets
    /// levelsPlayed, so another three completions are needed before the next prompt.
    /// </summary>
    public System.Collections.IEnumerator CR_ShowLoadingScreenAfterCompleted()
    {
        // wait so player can appreciate his score
        yield return new WaitForSeconds(1f);
        
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_RateUsScreen.PT); 
        ALRORIOSingleton<ReferenceManager>.I.carControl.readUserInput = false;
        ALRORIOSingleton<ReferenceManager>.I.carControl.StopCar();
        levelsPlayed = 0;
    }
    
    private void RateApp()
    {
        // The prompt needs at least three completed levels and a hasBeenRated below 1.
        if (levelsPlayed >= 3 && ALRORIOSingleton<P_RateUsScreen>.I.hasBeenRated < 1)
        {
            ALRORIOSingleton<ReferenceManager>.I.carControl.StopCar();
            StartCoroutine(CR_ShowLoadingScreenAfterCompleted());    
        }   
    }

    /// <summary>
    /// Swaps the main camera for the selection camera, turns off driving input and puts the
    /// selected vehicle back at the start position and rotation stored on its Player.
    /// </summary>
    public void VehicleSelectionMenu()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<ReferenceManager>.I.playerHealth.ResetHealth();
        mainCamera.SetActive(false);
        vehicleSelectionCamera.SetActive(true);
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_VehicleSelection.PT);
        
        ALRORIOSingleton<ReferenceManager>.I.carControl.readUserInput = false;
        ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.transform.position = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.GetComponent<Player>().startingPos;
        ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.transform.rotation = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.GetComponent<Player>().startingRot;
    }

}
