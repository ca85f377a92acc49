/*
 * Runs the options screen: a volume slider that is applied to the AudioListener and saved to
 * PlayerPrefs, a quality slider, a fullscreen toggle, and buttons that set the control scheme and
 * difficulty on other components.
 */
using UnityEngine;
public class P_Options : GuiALRORIO<P_Options>
{
    [SerializeField] private UILabel _qualityLabel;
    [SerializeField] private UISlider _qualitySlider;
    [SerializeField] private UILabel _qualitySliderLabel;
    [SerializeField] private UILabel sfxLabel;
    [SerializeField] private UISlider sfxSlider;
    [SerializeField] private UILabel sfxSliderLabel;
    [SerializeField] private UILabel _volumeLabel;
    [SerializeField] private UISlider _volumeSlider;
    [SerializeField] private UILabel _volumeSliderLabel;

    private void Start()
    {
        // Each start sets quality level index 4, whatever the quality slider shows.
        QualitySettings.SetQualityLevel(4);
        
        // The handler is added before the saved value is restored, and the call below applies that
        // value to the label and listener straight away.
        _volumeSlider.onChange.Add(new EventDelegate(OnVolumeSliderChange));
        // Defaults to full volume (1) on a first run.
        _volumeSlider.value = PlayerPrefs.GetFloat("Volume", 1);
        OnVolumeSliderChange();
    }
	
    public void ToggleFullscreen()
    {
        // Leaving fullscreen drops to an 800x600 window, and entering it uses the desktop's
        // current resolution and refresh rate.
        if (Screen.fullScreen)
        {
            Debug.Log("FullScreen");
            Screen.SetResolution(800, 600, false);
        }
        else
        {
            Resolution res = Screen.currentResolution;
            Screen.SetResolution(res.width, res.height, true, res.refreshRate);
        }
    }

    public void OnVolumeSliderChange()
    {
        // Shows the value as a percent, so 0.456 reads 46 and 0 reads Off.
        _volumeSliderLabel.text = _volumeSlider.value > 0 ? Mathf.RoundToInt(_volumeSlider.value*100).ToString() : "Off";
        AudioListener.volume = _volumeSlider.value;
        PlayerPrefs.SetFloat("Volume", _volumeSlider.value);
    }

    public void OnQualitySliderChange()
    {
        // Maps the 0 to 1 slider onto step indices. With 6 steps, 0.6 gives round(3.0) = 3, and
        // the label shows 4.
        int qualityIndex = Mathf.RoundToInt(_qualitySlider.value * (_qualitySlider.numberOfSteps - 1));
        _qualitySliderLabel.text = (qualityIndex + 1).ToString();
        QualitySettings.SetQualityLevel(qualityIndex);
        // The raw slider value is saved, not the quality index.
        PlayerPrefs.SetFloat("Quality", _qualitySlider.value);
    }

    public void Back()
    {
        ALRORIOSingleton<GuiManager>.I.GoBack();
        ALRORIOSingleton<CYVEVOAnalytics>.I.OnMainMenu();
        
    }

    public void Gyro()
    {
        ALRORIOSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Gyro;
    }

    public void Wheel()
    {
        ALRORIOSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Wheel;
    }
    
    public void Easy()
    {
        ALRORIOSingleton<P_Difficulty>.I.SelectedDifficulty = P_Difficulty.Difficulty.Easy;
    }

    public void Medium()
    {
        ALRORIOSingleton<P_Difficulty>.I.SelectedDifficulty = P_Difficulty.Difficulty.Medium;
    }

    public void Hard()
    {
        ALRORIOSingleton<P_Difficulty>.I.SelectedDifficulty = P_Difficulty.Difficulty.Hard;
    }
    
    // REMEMBER THERE IS NO MENTION OF P_MAIN MENU IN THIS CLASS
}
