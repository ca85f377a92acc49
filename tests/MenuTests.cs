/*
 * Drives the menus through the host's text commands and checks the result in four places: the
 * panels shown, the labels' text, the game's singletons, and what the engine stubs record (log
 * lines, listener volume, screen size). Every test starts the game through Menu or Round, so it
 * begins on the main menu with no saved progress beyond what it writes to PlayerPrefs first. Shown
 * leaves out the speaker, so each panel assert compares only the open panels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Menus, options, level select, vehicle, controls and difficulty.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Each row gives the main-menu button, the panel it must open, the command that leads back and
	/// the analytics event the click logs; Credits comes back through P_MainMenu's Back, not
	/// through a button on its own panel.
	/// </summary>
	[Theory]
	[InlineData("StartGame", "P_Levels", "click P_Levels Back", "LevelSelectionMenu")]
	[InlineData("Options", "P_Options", "click P_Options Back", "OptionsPressed")]
	[InlineData("Credits", "P_Credits", "click P_MainMenu Back", "CreditsPressed")]
	[InlineData("HighScores", "P_HighScores", "click P_HighScores Back", "ViewHighscores")]
	[InlineData("Tutorial", "P_Tutorial", "click P_Tutorial Continue", "HowToPlayPressed")]
	public void MainMenuButtonOpensItsPanelAndItsWayBackShowsTheMainMenu(string button, string panel, string back, string analyticsEvent)
	{
		Menu();
		Do("click P_MainMenu " + button);
		Assert.Equal(new[] { panel }, Shown);
		// Count matches whole log lines, so 1 proves the event is logged once for the click, not
		// repeated.
		Assert.Equal(1, Count("Analytics event " + analyticsEvent));
		Do(back);
		Assert.Equal(new[] { "P_MainMenu" }, Shown);
	}

	[Fact]
	public void BackWithNothingRememberedChangesNothing()
	{
		Menu();
		Do("click P_MainMenu Tutorial");
		// The tutorial was opened straight from the main menu, so this Back has no earlier panel
		// to return to and the tutorial stays up.
		Do("click P_MainMenu Back");
		Assert.Equal(new[] { "P_Tutorial" }, Shown);
	}

	[Fact]
	public void VolumeSliderShowsPercentSetsTheListenerAndIsKeptForTheNextStart()
	{
		Menu();
		Do("click P_MainMenu Options");
		// The label shows the slider as a percent: 0.75 reads "75", and 0 reads "Off" rather than
		// "0".
		Do("set P_Options _volumeSlider 0.75");
		Assert.Equal("75", Label("P_Options/_volumeSliderLabel"));
		Assert.Equal(0.75f, AudioListener.volume);
		Do("set P_Options _volumeSlider 0");
		Assert.Equal("Off", Label("P_Options/_volumeSliderLabel"));
		Assert.Equal(0f, AudioListener.volume);
		Do("set P_Options _volumeSlider 0.5");

		// Menu starts a new host but does not clear PlayerPrefs, since only the constructor does,
		// so the 0.5 read back here must come from the saved preference.
		Menu();
		Assert.Equal("50", Label("P_Options/_volumeSliderLabel"));
		Assert.Equal(0.5f, AudioListener.volume);
	}

	[Fact]
	public void QualitySliderShowsItsLevelAndSetsIt()
	{
		Menu();
		// The label reads one more than the level logged: slider 0.4 shows "3" and sets quality
		// level 2. Log.Last requires the quality change to be the last line logged.
		Do("set P_Options _qualitySlider 0.4");
		Assert.Equal("3", Label("P_Options/_qualitySliderLabel"));
		Assert.Equal("Quality level 2", Engine.Log.Last());
	}

	[Fact]
	public void ToggleFullscreenSwitchesBetweenTheWindowAndTheDesktopResolution()
	{
		Menu();
		// Full screen takes the stub's fixed 1920-wide desktop resolution, and the second toggle
		// must return to the 800x600 window the stub starts with.
		Do("click P_Options ToggleFullscreen");
		Assert.True(UnityEngine.Screen.fullScreen);
		Assert.Equal(1920, UnityEngine.Screen.width);
		Do("click P_Options ToggleFullscreen");
		Assert.False(UnityEngine.Screen.fullScreen);
		Assert.Equal(800, UnityEngine.Screen.width);
		Assert.Equal(600, UnityEngine.Screen.height);
	}

	[Fact]
	public void OptionsStoreTheControlsAndTheDifficulty()
	{
		Menu();
		Do("click P_Options Wheel");
		Assert.Equal(CarControl.PlayerSelectedControls.Wheel, ReferenceManager.I.carControl.selectedControls);
		Do("click P_Options Gyro");
		Assert.Equal(CarControl.PlayerSelectedControls.Gyro, ReferenceManager.I.carControl.selectedControls);
		// Hard, then Easy, then Medium, so each click changes the value from the one before; the
		// enum name doubles as the button caption.
		foreach (var difficulty in new[] { P_Difficulty.Difficulty.Hard, P_Difficulty.Difficulty.Easy, P_Difficulty.Difficulty.Medium })
		{
			Do("click P_Options " + difficulty);
			Assert.Equal(difficulty, P_Difficulty.I.SelectedDifficulty);
		}
	}

	[Fact]
	public void SpeakerMutesAndUnmutes()
	{
		Menu();
		// One click sets the listener to 0 and swaps the speaker sprite; the second restores
		// volume 1 and the "on" sprite.
		Do("click Speaker ToggleSpeaker");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("SoundOffclick", GameObject.Find("MainMenu/Camera/Speaker").GetComponent<UISprite>().spriteName);
		Do("click Speaker ToggleSpeaker");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("SoundOnclick", GameObject.Find("MainMenu/Camera/Speaker").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void FirstStartUnlocksOnlyLevelOneAndALockedLevelTakesNoTap()
	{
		Menu();
		Do("click P_MainMenu StartGame");
		Assert.True(At<UIButton>("P_Levels/LevelTable/1").isEnabled);
		Assert.True(At<UILabel>("P_Levels/LevelTable/1/_label").enabled);
		Assert.Equal("1", Label("P_Levels/LevelTable/1/_label"));
		// On a first start level 2's button is disabled and level 3's number label is hidden, so
		// tapping level 2 must leave the level list up.
		Assert.False(At<UIButton>("P_Levels/LevelTable/2").isEnabled);
		Assert.False(At<UILabel>("P_Levels/LevelTable/3/_label").enabled);
		Do("level 2");
		Assert.Equal(new[] { "P_Levels" }, Shown);
	}

	[Fact]
	public void LevelButtonsShowTheSavedStars()
	{
		// These are saved before Menu so the game reads them at start: CurrentLevelGui 3 unlocks
		// levels 1 to 3, two stars on level 1 light stars 1 and 2 only, and level 3 with nothing
		// saved shows star 1 off.
		PlayerPrefs.SetInt("CurrentLevelGui", 3);
		PlayerPrefs.SetInt("LevelStars1", 2);
		PlayerPrefs.SetInt("LevelStars2", 3);
		Menu();
		Assert.Equal(new[] { LevelGui.STAR_ON, LevelGui.STAR_ON, LevelGui.STAR_OFF }, new[] { 1, 2, 3 }.Select(s => At<UISprite>("P_Levels/LevelTable/1/_star" + s).spriteName));
		Assert.Equal(LevelGui.STAR_ON, At<UISprite>("P_Levels/LevelTable/2/_star3").spriteName);
		Assert.Equal(LevelGui.STAR_OFF, At<UISprite>("P_Levels/LevelTable/3/_star1").spriteName);
		Assert.True(At<UIButton>("P_Levels/LevelTable/3").isEnabled);
	}

	[Fact]
	public void FirstTapShowsTheDifficultyScreenAndLaterTapsLoadAtOnce()
	{
		Menu();
		Do("click P_MainMenu StartGame");
		Do("level 1");
		Assert.Equal(new[] { "P_Difficulty" }, Shown);
		Do("click P_Difficulty Medium");
		// Once a difficulty has been picked, the same level tap skips P_Difficulty and goes
		// straight to the HUD.
		Do("click P_HUD Levels");
		Do("level 1");
		Assert.Equal(new[] { "P_HUD" }, Shown);
		Assert.True(ReferenceManager.I.player.inGame);
	}

	[Fact]
	public void VehicleSelectionPicksTheVehicleThatIsDriven()
	{
		Menu();
		Do("click P_MainMenu StartGame");
		var first = VehicleSelection.I.PlayableVehicles[0];
		// The first vehicle is moved away so the asserts can see that opening vehicle selection
		// puts it back at its starting position.
		first.transform.position = new Vector3(50, 0, 50);
		Do("click P_Levels VehicleSelectionMenu");
		Assert.Equal(new[] { "P_VehicleSelection" }, Shown);
		Assert.False(P_Levels.I.mainCamera.activeSelf);
		Assert.True(P_Levels.I.vehicleSelectionCamera.activeSelf);
		Assert.Equal(first.GetComponent<Player>().startingPos, first.transform.position);
		Assert.Equal("Selected", Label("P_VehicleSelection/selectedVehicleText"));
		// Next shows the second vehicle, which is not yet chosen and so reads "Select";
		// SelectVehicle then makes its CarControl the one ReferenceManager holds.
		Do("click P_VehicleSelection Next");
		Assert.Equal("Select", Label("P_VehicleSelection/selectedVehicleText"));
		Do("click P_VehicleSelection SelectVehicle");
		Assert.Equal("Selected", Label("P_VehicleSelection/selectedVehicleText"));
		var second = VehicleSelection.I.PlayableVehicles[1];
		Assert.Same(second.GetComponent<CarControl>(), ReferenceManager.I.carControl);
		// Next from the second vehicle gives index 0, so browsing wraps round. LoadLevels still
		// places the selected second vehicle at the start and points the camera at it.
		Do("click P_VehicleSelection Next");
		Assert.Equal(0, VehicleSelection.I.currentVehicleIndex);
		Do("click P_VehicleSelection LoadLevels");
		Assert.Equal(new[] { "P_Levels" }, Shown);
		Assert.True(P_Levels.I.mainCamera.activeSelf);
		Assert.Equal(P_Levels.I.startingPosition.position, second.transform.position);
		Assert.Same(second.transform, CamSmoothFollow.I.target);
	}

	[Fact]
	public void ControlSelectionStoresTheChoiceAndTheWheelIsOnOnlyInARound()
	{
		Menu();
		foreach (var pick in new[] { "GyroSelected", "ButtonsSelected", "SteeringWheel" })
		{
			// Each pick goes on to the difficulty screen; the last pick, SteeringWheel, leaves the
			// Wheel controls chosen.
			Do("click P_ControlSelection " + pick);
			Assert.Equal(new[] { "P_Difficulty" }, Shown);
		}
		Assert.Equal(CarControl.PlayerSelectedControls.Wheel, ReferenceManager.I.carControl.selectedControls);
		Do("click P_Difficulty Medium");
		Assert.True(P_HUD.I.steeringWheel.enabled);
		Do("park");
		Assert.False(P_HUD.I.steeringWheel.enabled);
	}

	/// <summary>
	/// Star times scale with difficulty from Medium's 20 and 40: Easy is 0.8 times (16, 32), Hard
	/// 1.1 times (22, 44), and Practice keeps Medium's times but stops the timer and labels the HUD
	/// "Practice Mode".
	/// </summary>
	[Theory]
	[InlineData("Easy", 16f, 32f, true)]
	[InlineData("Medium", 20f, 40f, true)]
	[InlineData("Hard", 22f, 44f, true)]
	[InlineData("Practice", 20f, 40f, false)]
	public void DifficultyScalesTheStarTimesAndLoadsTheLevel(string difficulty, float star2, float star3, bool counting)
	{
		Round(1, difficulty);
		// Compared to 3 decimal places, since scaled times such as 20 × 1.1 need not come out
		// exact in float.
		Assert.Equal(star2, P_Levels.I.CurrentLevelGui.Star2Time, 3);
		Assert.Equal(star3, P_Levels.I.CurrentLevelGui.Star3Time, 3);
		Assert.True(P_Difficulty.I.selectedDifficultyBefore);
		Assert.Equal(new[] { "P_HUD" }, Shown);
		Assert.Equal(counting, MinuteCounter.I.canCount);
		Assert.Equal(counting ? "00:59" : "Practice Mode", Label("P_HUD/Top/Label"));
		Assert.Equal(1, Count("Analytics event Difficulty:" + P_Difficulty.I.SelectedDifficulty));
	}
}
