/*
 * Plays whole parking rounds through the harness. Round and Menu reach the HUD or the main menu,
 * and Do sends clicks, keys, waits, parks, level picks and the offline switch. The assertions then
 * read the shown panels, labels, singletons, log counts and PlayerPrefs. The flow checked runs
 * from level loading through the countdown, pause and HUD restart, to parking and scoring, the
 * rate-us prompt, and the score-posting and high-score screens. Several tests depend on state
 * carried through a round, such as CurrentLevelGui set before loading and the LevelCompleted
 * analytics event, which is logged only once.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A round from loading to the scores.</summary>
public class RoundTests : GameTest
{
	/// <summary>
	/// Returns the Rigidbody of whichever vehicle the selection singleton holds when it is read, so
	/// it follows a reload.
	/// </summary>
	static Rigidbody Bus
	{
		get { return VehicleSelection.I.SelectedVehicle.GetComponent<Rigidbody>(); }
	}

	[Fact]
	public void LoadingALevelPutsEverythingInPlaceAndStartsTheRound()
	{
		// CurrentLevelGui 2 unlocks level 2 before the menu opens. The velocity and health set
		// after the level pick are stale values that choosing a difficulty must reset.
		PlayerPrefs.SetInt("CurrentLevelGui", 2);
		Menu();
		Do("click P_MainMenu StartGame");
		Do("level 2");
		Bus.velocity = new Vector3(0, 0, 5);
		ReferenceManager.I.playerHealth.MPlayerHealth = 40;
		Do("click P_Difficulty Medium");
		Assert.Equal(new[] { "P_HUD" }, Shown);
		Assert.Equal(new Vector3(10, 0, 0), P_Levels.I.startingPosition.position);
		Assert.Equal(new Vector3(40, 0, 0), ParkingChecker.I.transform.position);
		Assert.Equal(P_Levels.I.startingPosition.position, Bus.transform.position);
		// The angle of 90 degrees from +z, to two decimals, shows that the bus is turned a right
		// angle at the start point.
		Assert.Equal(90f, Vector3.Angle(new Vector3(0, 0, 1), Bus.transform.forward), 2);
		Assert.Equal(Vector3.zero, Bus.velocity);
		// The timer has already run one frame when it is read, so 90 minus one frame time shows
		// that level 2 starts with 90 s.
		Assert.Equal(90 - Host.FrameTime, MinuteCounter.I.timer, 3);
		Assert.Equal(100f, ReferenceManager.I.playerHealth.MPlayerHealth);
		Assert.Same(Bus.transform, CamSmoothFollow.I.target);
		Assert.True(ReferenceManager.I.carControl.readUserInput);
		Assert.True(ParkingChecker.I.enabled);
	}

	[Fact]
	public void CountdownRunsOutToTheLostScreenOnce()
	{
		Round();
		// After 30 s the label reads 00:29, so a default round starts with about a minute. Another
		// 36 s runs it out, and a single GameLost entry shows the loss fires once even though
		// waiting continues past zero.
		Do("wait 30");
		Assert.Equal("00:29", Label("P_HUD/Top/Label"));
		Do("wait 31");
		Do("wait 5");
		Assert.Equal(new[] { "P_YouLostScreen" }, Shown);
		Assert.Equal(1, Count("GameLost Because we ran out of time or did not set the timer"));
		Assert.False(ReferenceManager.I.player.inGame);
		// Replay refills the countdown above 59 s. Letting it run out again reaches the lost
		// screen, whose LoadLevels goes to level select.
		Do("click P_YouLostScreen Replay");
		Assert.Equal(new[] { "P_HUD" }, Shown);
		Assert.True(MinuteCounter.I.timer > 59);
		Do("wait 61");
		Do("click P_YouLostScreen LoadLevels");
		Assert.Equal(new[] { "P_Levels" }, Shown);
	}

	[Fact]
	public void LeavingByTheHudsLevelsStopsTheCountdownAndTheVehicle()
	{
		Round();
		Bus.velocity = new Vector3(0, 0, 5);
		// Levels zeroes the velocity and stops reading input. Waiting 70 s, longer than the round,
		// then logs no loss, which shows the countdown stopped as well.
		Do("click P_HUD Levels");
		Assert.Equal(Vector3.zero, Bus.velocity);
		Assert.False(ReferenceManager.I.carControl.readUserInput);
		Do("wait 70");
		Assert.Equal(new[] { "P_Levels" }, Shown);
		Assert.Equal(0, Count("GameLost Because we ran out of time or did not set the timer"));
	}

	[Fact]
	public void HudRestartsCyclesTheCameraAndShowsHealth()
	{
		Round();
		Do("wait 5");
		// The bus is moved off the start after 5 s so that Restart can be seen to both refill the
		// timer and return the bus to the start point.
		Bus.transform.position = new Vector3(3, 0, 3);
		Do("click P_HUD Restart");
		Assert.True(MinuteCounter.I.timer > 59);
		Assert.Equal(P_Levels.I.startingPosition.position, Bus.transform.position);
		foreach (var expected in new[] { 1, 2, 0 })
		{
			// Each C press advances camIndex through 1, 2 and back to 0, and copies that entry's
			// height and distance into the follow camera.
			Do("key C");
			Assert.Equal(expected, P_HUD.I.camIndex);
			Assert.Equal(P_HUD.I.camPositions[expected].camHeight, CamSmoothFollow.I.height);
			Assert.Equal(P_HUD.I.camPositions[expected].camDistance, CamSmoothFollow.I.distance);
		}
		// Health is on a scale of 100, so 30 health fills the bar to 0.3.
		ReferenceManager.I.playerHealth.MPlayerHealth = 30;
		P_HUD.I.UpdateHealthBar();
		Assert.Equal(0.3f, At<UISlider>("P_HUD/_healthBar").value, 3);
	}

	[Fact]
	public void EscapePausesContinueResumesAndMainMenuEndsTheRound()
	{
		Round();
		// While paused, timeScale is 0, so the timer does not move over 2 s.
		Do("key Escape");
		Assert.Equal(new[] { "P_PauseMenu" }, Shown);
		Assert.Equal(0f, Time.timeScale);
		float timer = MinuteCounter.I.timer;
		Do("wait 2");
		Assert.Equal(timer, MinuteCounter.I.timer);
		Do("click P_PauseMenu Continue");
		Assert.Equal(new[] { "P_HUD" }, Shown);
		Assert.Equal(1f, Time.timeScale);
		Do("key Escape");
		Bus.velocity = new Vector3(0, 0, 5);
		// MainMenu from the pause menu stops the bus, clears inGame and paused, and disables the
		// parking checker. Escape on the main menu then changes nothing.
		Do("click P_PauseMenu MainMenu");
		Assert.Equal(new[] { "P_MainMenu" }, Shown);
		Assert.Equal(Vector3.zero, Bus.velocity);
		Assert.False(ReferenceManager.I.player.inGame);
		Assert.False(ReferenceManager.I.player.paused);
		Assert.False(ParkingChecker.I.enabled);
		Do("key Escape");
		Assert.Equal(new[] { "P_MainMenu" }, Shown);
	}

	[Theory]
	[InlineData(10, 3, "Time Keeper")]
	[InlineData(25, 2, "Amatuer")]
	[InlineData(45, 1, "Always Late!")]
	public void ParkingGivesStarsAndScoreByTheTimeLeftAndUnlocksTheNextLevel(float wait, int stars, string grade)
	{
		Round();
		Do("wait " + wait);
		// secondsLeft is the timer minus one frame, truncated, as it stands when the park lands.
		// The score must be a whole multiple of secondsLeft times stars, with a factor from 10 to
		// 12. For example, 40 s left at 3 stars allows 1200, 1320 or 1440. Waits of 10, 25 and 45
		// s give 3, 2 and 1 stars.
		int secondsLeft = (int)(MinuteCounter.I.timer - Host.FrameTime);
		Do("park");
		Assert.Equal(new[] { "P_ScoreScreen" }, Shown);
		Assert.Equal(grade, Label("P_ScoreScreen/gradeText"));
		Assert.Equal(stars, P_Levels.I.AllStars);
		int score = ReferenceManager.I.scoreSystem.roundScore;
		Assert.Equal(0, score % (secondsLeft * stars));
		Assert.InRange(score / (secondsLeft * stars), 10, 12);
		// After 8 s the score label has settled on the score padded to three digits. The score is
		// saved under the key built from level 1's LevelGui, level 2 becomes unlocked, and a
		// second park adds no second LevelCompleted event.
		Do("wait 8");
		Assert.Equal(score.ToString("000"), Label("P_ScoreScreen/Centre/Text/ScoreTitle/Score"));
		Assert.Equal(score, PlayerPrefs.GetInt("LevelGui " + At<LevelGui>("P_Levels/LevelTable/1")));
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelGui"));
		Assert.Equal(stars, PlayerPrefs.GetInt("LevelStars1"));
		Assert.Equal(LevelGui.STAR_ON, At<UISprite>("P_Levels/LevelTable/1/_star" + stars).spriteName);
		Assert.True(At<UIButton>("P_Levels/LevelTable/2").isEnabled);
		Assert.Equal(1, Count("Analytics event LevelCompleted"));
		Do("park");
		Assert.Equal(1, Count("Analytics event LevelCompleted"));
	}

	[Fact]
	public void PracticeAddsNothingToTheScore()
	{
		Round(1, "Practice");
		Do("park");
		Assert.Equal(new[] { "P_ScoreScreen" }, Shown);
		Assert.Equal(0, ReferenceManager.I.scoreSystem.roundScore);
	}

	[Fact]
	public void ParkingMovingOrFacingTheWrongWayCompletesNothing()
	{
		PlayerPrefs.SetInt("CurrentLevelGui", 2);
		// On level 2 a plain park leaves the HUD up. Turning the bus to 270 degrees while it moves
		// at -2 along x still completes nothing, whereas park reverse does.
		Round(2);
		Do("park");
		Assert.Equal(new[] { "P_HUD" }, Shown);
		Bus.transform.rotation = Quaternion.Euler(0, 270, 0);
		Bus.velocity = new Vector3(-2, 0, 0);
		Do("wait 0.1");
		Assert.Equal(new[] { "P_HUD" }, Shown);
		Do("park reverse");
		Assert.Equal(new[] { "P_ScoreScreen" }, Shown);
	}

	[Fact]
	public void CompletingTheLastLevelGoesBackToLevelOne()
	{
		// Completing level 3 wraps CurrentLevelCnt back to 1 and writes an error entry to the log.
		Round(3);
		Do("park");
		Assert.Equal(new[] { "P_ScoreScreen" }, Shown);
		Assert.Equal(1, P_Levels.I.CurrentLevelCnt);
		Assert.Contains("Error: YOU FUCKING WON!", Engine.Log);
	}

	[Fact]
	public void RateUsOpensAfterThreeLevelsAndNeverAfterAYes()
	{
		// With three levels unlocked, the third completion in a row opens the rate-us screen 1.1 s
		// after the score screen and blocks car input. No returns to the score screen, while Yes
		// records RatedBefore and opens the store link.
		PlayerPrefs.SetInt("CurrentLevelGui", 3);
		Round(1);
		Do("park");
		Do("level 2");
		Do("park reverse");
		Do("level 3");
		Bus.velocity = Vector3.zero;
		Do("park");
		Assert.Equal(new[] { "P_ScoreScreen" }, Shown);
		Do("wait 1.1");
		Assert.Equal(new[] { "P_RateUsScreen" }, Shown);
		Assert.False(ReferenceManager.I.carControl.readUserInput);
		Do("click P_RateUsScreen NoToRateApp");
		Assert.Equal(new[] { "P_ScoreScreen" }, Shown);
		Do("click P_RateUsScreen YesToRateApp");
		Assert.Equal(new[] { "P_ScoreScreen" }, Shown);
		Assert.Equal(1, PlayerPrefs.GetInt("RatedBefore"));
		Assert.Contains("Opened URL " + Scenes.StoreLink, Engine.Log);

		Menu();
		Do("click P_MainMenu StartGame");
		// level[0] is the level digit, and Substring(1) is either empty or " reverse", so level 2
		// is parked in reverse. Only level 1 needs a difficulty pick. With RatedBefore set, this
		// second run of three stays on the score screen.
		foreach (var level in new[] { "1", "2 reverse", "3" })
		{
			Do("level " + level[0]);
			if (level == "1") Do("click P_Difficulty Medium");
			Do("park" + level.Substring(1));
		}
		Do("wait 2");
		Assert.Equal(new[] { "P_ScoreScreen" }, Shown);
	}

	[Fact]
	public void ScoreScreenContinuesToLevelSelectInPracticeOrThroughLoadingToPostScores()
	{
		// In practice Continue goes straight to level select. Otherwise it shows the loading
		// screen for between 2.9 s and 3 s before the post-scores screen displays the round score.
		Round(1, "Practice");
		Do("park");
		Do("click P_ScoreScreen Continue");
		Assert.Equal(new[] { "P_Levels" }, Shown);

		Round();
		Do("park");
		Do("click P_ScoreScreen Continue");
		Assert.Equal(new[] { "P_LoadingScreen" }, Shown);
		Do("click P_LoadingScreen ClickedBratalin");
		Assert.StartsWith("Opened URL http://www.publisher.example/", Engine.Log.Last());
		Do("wait 2.9");
		Assert.Equal(new[] { "P_LoadingScreen" }, Shown);
		Do("wait 0.1");
		Assert.Equal(new[] { "P_PostScoresScreen" }, Shown);
		Assert.Equal(ReferenceManager.I.scoreSystem.roundScore.ToString(), Label("P_PostScoresScreen/displayCurrentScore"));
	}

	/// <summary>
	/// Brings a fresh non-practice round to the post-scores screen; the 3 s wait covers the loading
	/// screen.
	/// </summary>
	void ToPostScores()
	{
		Round();
		Do("park");
		Do("click P_ScoreScreen Continue");
		Do("wait 3");
	}

	[Fact]
	public void PostingAValidNameShowsTheLevelsHighScoresWithIt()
	{
		ToPostScores();
		// A plain name turns the input green. Posting shows Posting..., and within 0.3 s the
		// high-score list appears with the name and round score, each entry after the header
		// prefixed by the white colour tag.
		Do("set P_PostScoresScreen playerName Anna");
		Assert.Equal(Color.green, At<UIInput>("P_PostScoresScreen/playerName").activeTextColor);
		Do("click P_PostScoresScreen PostScores");
		Assert.Equal("Posting...", Label("P_PostScoresScreen/_statusLabel"));
		Do("wait 0.3");
		Assert.Equal(new[] { "P_HighScores" }, Shown);
		Assert.Equal("Player ------\n[ffffff]Anna\n", Label("P_HighScores/hsUser"));
		Assert.Equal("------ Score\n[ffffff]" + ReferenceManager.I.scoreSystem.roundScore + "\n", Label("P_HighScores/hsScoreLabel"));
		Assert.Equal(1, Count("Analytics event SubmittedScores"));
	}

	[Theory]
	[InlineData("")]
	[InlineData("An na")]
	public void PostingAnInvalidNamePostsNothing(string name)
	{
		ToPostScores();
		// Setting x first makes the empty or spaced name a real change, which turns the input red.
		// Posting then shows the error and stays put. A later high-score fetch reports that
		// nothing could be fetched.
		Do("set P_PostScoresScreen playerName x");
		Do("set P_PostScoresScreen playerName " + name);
		Assert.Equal(Color.red, At<UIInput>("P_PostScoresScreen/playerName").activeTextColor);
		Do("click P_PostScoresScreen PostScores");
		Do("wait 0.3");
		Assert.Equal("Invalid name! Please don't use special characters or spaces.", Label("P_PostScoresScreen/_statusLabel"));
		Assert.Equal(new[] { "P_PostScoresScreen" }, Shown);
		Do("click P_MainMenu HighScores");
		Do("click P_HighScores GetScores");
		Do("wait 0.3");
		Assert.StartsWith("We couldn't fetch", Label("P_HighScores/_statusLabel"));
	}

	[Fact]
	public void PostingWhileTheServiceIsUnreachableFailsAndContinueClearsTheScore()
	{
		ToPostScores();
		// offline makes the post fail. Continue still goes to level select and resets roundScore
		// to 0.
		Do("offline");
		Do("set P_PostScoresScreen playerName Anna");
		Do("click P_PostScoresScreen PostScores");
		Do("wait 0.3");
		Assert.Equal("Posting failed. Sorry about that. Please try again later.", Label("P_PostScoresScreen/_statusLabel"));
		Do("click P_PostScoresScreen Continue");
		Assert.Equal(new[] { "P_Levels" }, Shown);
		Assert.Equal(0, ReferenceManager.I.scoreSystem.roundScore);
	}

	[Fact]
	public void HighScoresShowTheTenBestOfThePickedLevel()
	{
		Menu();
		// Twelve scores, P1 to P12 worth 10 to 120 points, are posted to level 2. Only the ten
		// highest are listed, P12 down to P3, matching Enumerable.Range(3, 10) reversed. The
		// refresh message starts with the current hour, and going offline turns the next fetch
		// into a failure.
		for (int i = 1; i <= 12; i++) BratalinAPI.I.PostHighscores(new HighScore("P" + i, i * 10), 2, () => { }, e => { });
		Do("wait 0.2");
		Do("click P_MainMenu HighScores");
		Do("set P_HighScores levels 2");
		Do("click P_HighScores GetScores");
		Assert.Equal("Getting awesome highscores...", Label("P_HighScores/_statusLabel"));
		Do("wait 0.3");
		Assert.Equal(" Level 2", Label("P_HighScores/hsLevelNum"));
		Assert.Equal("Player ------\n[ffffff]" + string.Concat(Enumerable.Range(3, 10).Reverse().Select(i => "P" + i + "\n")), Label("P_HighScores/hsUser"));
		Assert.StartsWith("Refreshed highscores at " + DateTime.Now.Hour + ".", Label("P_HighScores/_statusLabel"));
		Do("offline");
		Do("click P_HighScores GetScores");
		Do("wait 0.3");
		Assert.StartsWith("We couldn't fetch", Label("P_HighScores/_statusLabel"));
		Do("click P_HighScores Back");
		Assert.Equal(new[] { "P_MainMenu" }, Shown);
	}

	[Fact]
	public void ShowScoresScreenShowsTheLastLevelPlayed()
	{
		ToPostScores();
		Do("set P_PostScoresScreen playerName Anna");
		Do("click P_PostScoresScreen PostScores");
		Do("wait 0.3");
		// After a successful post, the show-scores screen names level 1, the level just played,
		// and lists the posted name before LoadLevels returns to level select.
		Assert.Equal(" Level 1", Label("P_ShowScoresScreen/hsLevelNum"));
		Assert.Equal("Player ------\n[ffffff]Anna\n", Label("P_ShowScoresScreen/hsUser"));
		Do("click P_ShowScoresScreen LoadLevels");
		Assert.Equal(new[] { "P_Levels" }, Shown);
	}
}
