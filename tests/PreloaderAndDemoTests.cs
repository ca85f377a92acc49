/*
 * Drives the preloader scene and the touch-drive demo through the shared test harness. Each test
 * starts a build, advances simulated time with Host.Wait or scripted Do commands, and asserts on
 * the shown scenes, the log, the drawn labels or component fields. The preloader tests cover the
 * logo choice, the stream progress, the delay before the main menu replaces the preloader, the
 * site lock and the link click. The demo tests press numbered touch items, tilt, or switch
 * templates, then read the car controller's inputs, gears, camera target and labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The preloader of each build and the touch-drive demo.</summary>
public class PreloaderAndDemoTests : GameTest
{
	/// <summary>
	/// Looked up again on every access, so after a restart it finds the newly loaded preloader. If
	/// no object is named Preloader, GetComponent is called on null and fails.
	/// </summary>
	static PreLoader Preloader
	{
		get { return GameObject.Find("Preloader").GetComponent<PreLoader>(); }
	}

	[Fact]
	public void MobileBuildShowsItsLogoAndLoadsTheGameAfterAFifthOfASecond()
	{
		Start();
		Assert.True(Preloader.mobileGameLogo.activeSelf);
		Assert.False(Preloader.bratalinGameLogo.activeSelf);
		Assert.False(Preloader.progressBar.gameObject.activeSelf);
		Assert.False(Preloader.label.gameObject.activeSelf);
		// The two waits bracket the load. At 0.18 s the preloader is still the only shown scene,
		// and by 0.23 s the main menu has replaced it.
		Host.Wait(0.18f);
		Assert.Equal(new[] { "Preloader" }, Shown);
		Host.Wait(0.05f);
		Assert.Equal(new[] { "P_MainMenu" }, Shown);
	}

	[Fact]
	public void WebBuildShowsTheStreamProgressThenLoadsHalfASecondAfterItIsDone()
	{
		Start("web");
		Host.Wait(0.5f);
		// Halfway through, the label reads 50 Percent while the bar is 31/60, about 0.517,
		// compared to three decimals. The label and the bar therefore do not hold the same value.
		Assert.Equal("50 Percent", Preloader.label.text);
		Assert.Equal(31 / 60f, Preloader.progressBar.value, 3);
		Host.Wait(0.5f);
		// Once the stream is done, the label switches to the closing text and the bar is hidden.
		// The scene changes between 1.45 s and 1.55 s, half a second after completion.
		Assert.Equal("Enjoy this game from Bratalin.com!!!", Preloader.label.text);
		Assert.False(Preloader.progressBar.gameObject.activeSelf);
		Host.Wait(0.45f);
		Assert.Equal(new[] { "Preloader" }, Shown);
		Host.Wait(0.1f);
		Assert.Equal(new[] { "P_MainMenu" }, Shown);
	}

	[Fact]
	public void OtherSiteBuildLoadsOnlyAtItsOwnSites()
	{
		// A host outside the site list keeps the preloader up with the sitelock message even after
		// two seconds. Start is then called again with the third entry of Scenes.Sites, and the
		// main menu loads within the same span.
		Start("web", "elsewhere.example");
		Host.Wait(2);
		Assert.Equal("Sorry this game is sitelocked", Preloader.label.text);
		Assert.Equal(new[] { "Preloader" }, Shown);
		Start("web", Scenes.Sites[2]);
		Host.Wait(2);
		Assert.Equal(new[] { "P_MainMenu" }, Shown);
	}

	[Theory]
	[InlineData("portal.example", 1)]
	[InlineData("bratalin.com", 0)]
	public void ClickingThePreloaderOpensItsLinkButNotOnThePublishersPage(string page, int opened)
	{
		// The publisher link is counted in the log. A foreign page opens it exactly once, and the
		// publisher's own host opens it not at all.
		Start("web", page);
		Do("click Preloader ClickedPreloader");
		Assert.Equal(opened, Count("Opened URL " + Scenes.PublisherLink));
	}

	static TouchDriveDemoCarController Car
	{
		get { return GameObject.Find("Car").GetComponent<TouchDriveDemoCarController>(); }
	}

	static TouchDriveManager Touch
	{
		get { return Car.TouchDriveManager; }
	}

	/// <summary>
	/// Parses the caption as an eControlTemplate member name. A caption that is not a member name
	/// throws from Enum.Parse before any switch happens.
	/// </summary>
	void Template(string caption)
	{
		Touch.SwitchTemplate((TouchDriveManagerBase.eControlTemplate)System.Enum.Parse(typeof(TouchDriveManagerBase.eControlTemplate), caption));
	}

	[Fact]
	public void ThrottleAndBrakeFollowTheTemplate()
	{
		Start("demo");
		// IsReversing is set first so that releasing touch 0 can be shown to clear it, as well as
		// giving full brake and no throttle.
		Car.GetComponent<RGK_BasicCar>().IsReversing = true;
		Do("touch 0 off");
		Assert.Equal((0f, 1f), (Car.throttleInput, Car.brakeInput));
		Assert.False(Car.GetComponent<RGK_BasicCar>().IsReversing);
		Do("touch 1 on");
		Do("touch 2 on");
		Assert.Equal((1f, 0f), (Car.throttleInput, Car.brakeInput));
		Do("touch 1 off");
		Assert.Equal((0f, 1f), (Car.throttleInput, Car.brakeInput));
		// Under BrakeButton_Steer touch 2 alone decides both inputs. Released, it gives full
		// throttle; pressed, it gives full brake.
		Template("BrakeButton_Steer");
		Do("touch 2 off");
		Assert.Equal((1f, 0f), (Car.throttleInput, Car.brakeInput));
		Do("touch 2 on");
		Assert.Equal((0f, 1f), (Car.throttleInput, Car.brakeInput));
	}

	[Fact]
	public void SteeringComesFromTiltWheelOrButtons()
	{
		Start("demo");
		Template("ThrottleTilt_Steer");
		// A tilt of -0.1 gives a steer of -0.25, two and a half times the tilt. With InvertAxis
		// the sign flips, and -0.5 ends at 1 rather than 1.25. With UseXAxis the first tilt value,
		// 0.1, is read instead and gives -0.25.
		Do("tilt 0.1 -0.1");
		Assert.Equal(-0.25f, Car.steerInput, 3);
		Car.InvertAxis = true;
		Do("tilt 0.1 -0.5");
		Assert.Equal(1f, Car.steerInput, 3);
		Car.UseXAxis = true;
		Do("tilt 0.1 0");
		Assert.Equal(-0.25f, Car.steerInput, 3);
		Template("BrakeWheel_Steer");
		// Under BrakeWheel_Steer the value on touch 0 becomes the steer input directly, and
		// releasing touch 0 recentres steering to zero.
		Do("touch 3 on");
		Do("touch 0 0.4");
		Assert.Equal(0.4f, Car.steerInput, 3);
		Do("touch 0 off");
		Assert.Equal(0f, Car.steerInput);
		Template("ThrottleBrakeButton_Steer");
		// Button steering gives only full lock. Pressing touch 4 gives -1, and releasing touch 3,
		// which was pressed at the wheel step, gives 1.
		Do("touch 4 on");
		Assert.Equal(-1f, Car.steerInput);
		Do("touch 3 off");
		Assert.Equal(1f, Car.steerInput);
	}

	[Fact]
	public void GearsShiftByThemselvesOrByTheShiftersWithinTheirRange()
	{
		Start("demo");
		var car = Car.GetComponent<RGK_BasicCar>();
		// Holding throttle for 0.1 s lets the automatic box reach the top index, GearRatio.Length
		// - 1. Under ShifterOnly, touch 6 drops one gear at once and, while held, keeps dropping
		// to 0 within 0.2 s. Touch 5 climbs back to the top and stops there.
		Do("touch 1 on");
		Do("wait 0.1");
		Assert.Equal(car.GearRatio.Length - 1, car.EngineGear);
		Template("ShifterOnly");
		Do("touch 6 on");
		Assert.Equal(car.GearRatio.Length - 2, car.EngineGear);
		Do("wait 0.2");
		Assert.Equal(0, car.EngineGear);
		Do("touch 6 off");
		Do("touch 5 on");
		Do("wait 0.2");
		Assert.Equal(car.GearRatio.Length - 1, car.EngineGear);
	}

	[Fact]
	public void CameraSwitchesOncePerPressAndLooksBackWhileHeld()
	{
		Start("demo");
		// Touch 7 switches the camera only on a new press. Holding it for 0.1 s keeps the bumper
		// target, and a second on event returns to _CameraTarget. Touch 8 turns the target half a
		// turn about Y while held, and releasing it restores identity.
		Do("touch 7 on");
		Assert.Equal("_CameraTarget_Bumper", Car.CarCamera.target.name);
		Do("wait 0.1");
		Assert.Equal("_CameraTarget_Bumper", Car.CarCamera.target.name);
		Do("touch 7 on");
		Assert.Equal("_CameraTarget", Car.CarCamera.target.name);
		Do("touch 8 on");
		Assert.Equal(new Quaternion(0, 1, 0, 0), Car.CarCamera.target.localRotation);
		Do("touch 8 off");
		Assert.Equal(Quaternion.identity, Car.CarCamera.target.localRotation);
	}

	[Fact]
	public void PauseWindowSwitchesTemplatesAndOptionsUntilContinue()
	{
		Start("demo");
		// A full press and release of touch 10 opens the pause window. Time stops and touch input
		// turns off until CONTINUE restores both. The OPTIONS window drops out of the drawn list
		// only after the next 0.02 s frame.
		Do("touch 10 on");
		Do("touch 10 off");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Touch.EnableTouch);
		Assert.Contains("window OPTIONS", Engine.Drawn);
		Do("gui Brake Tilt Steer");
		Assert.Equal(TouchDriveManagerBase.eControlTemplate.BrakeTilt_Steer, Touch.ControlTemplate);
		Assert.True(Touch._EnableAutoThrottle && Touch._EnableTiltSteer && Touch._EnableAutoGear);
		// The tilt is set before the slider moves. The asserted 0.4 therefore reflects the slider
		// setting applied to a tilt that is already in place.
		Do("tilt 0.2 0.1");
		Do("gui slider 8");
		Assert.Equal(0.4f, Car.steerInput, 3);
		Do("gui Shifters Only");
		Assert.False(Touch._EnableAutoThrottle && Touch._EnableTiltSteer && Touch._EnableAutoGear);
		Do("gui Flip Controls");
		Assert.True(Touch.FlipPositions);
		Do("gui USE X AXIS");
		Do("gui INVERT AXIS");
		Assert.True(Car.UseXAxis && Car.InvertAxis);
		Do("gui CONTINUE");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Touch.EnableTouch);
		Do("wait 0.02");
		Assert.DoesNotContain("window OPTIONS", Engine.Drawn);
	}

	[Fact]
	public void RestartReloadsTheDemo()
	{
		Start("demo");
		var before = Car;
		Do("touch 9 on");
		// Unity's overloaded == reports a destroyed object as null. This shows the car found
		// before the restart was destroyed, and that the reloaded demo starts with the restart
		// button released.
		Assert.True(before == null);
		Assert.False(Touch.TouchItems[9].IsPressed);
	}

	[Fact]
	public void LabelsShowSpeedRpmGearFromOneAndTemplate()
	{
		Start("demo");
		// After two press events on touch 1, the last four drawn lines show speed 0, 6000 rpm,
		// gear 2 counted from one, and the default template name.
		Do("touch 1 on");
		Do("touch 1 on");
		Assert.Equal(new[] { "Vehicle Speed :0", "engine RPM:6000", "Current Gear :2", "Input Template :ThrottleBrakeButton_Steer" }, Engine.Drawn.TakeLast(4));
	}
}
