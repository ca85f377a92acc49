/*
 * Builds each scene as plain GameObjects and components. Register resets the engine and adds scene
 * builders in load order: Demo alone for "demo", or Preloader then Level1 otherwise. Wire walks a
 * script's fields by reflection and gives each empty widget field a new child object named after
 * the field. Panel uses Wire to build a hidden panel with a PanelTween. Level1 lays out the menu
 * tree under "MainMenu/Camera". Host's lookups rely on those paths and names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes the engine would load, laid out from the game's classes with their inspector values.
/// </summary>
public static class Scenes
{
	public const string PublisherLink = "http://www.publisher.example/";
	public const string StoreLink = "http://store.example/";
	/// <summary>
	/// Preloader copies these into website1 to website3 in this order.
	/// </summary>
	public static readonly string[] Sites = { "portal.example", "www.portal.example", "portalgames.example" };

	/// <summary>
	/// Only fields of these exact types are filled by Wire. Any other field is left as it is.
	/// </summary>
	static readonly Type[] Widgets = { typeof(UILabel), typeof(UISprite), typeof(UISlider), typeof(UIInput), typeof(UIPopupList), typeof(TouchWheel) };

	/// <summary>The build's scenes: the preloader and the game, or the touch-drive demo alone.</summary>
	public static void Register(string[] args)
	{
		Engine.Reset();
		// No argument means mobile. Any first argument other than "demo" or "web" also builds the
		// mobile version, since web is then false.
		string mode = args.Length > 0 ? args[0] : "mobile";
		if (mode == "demo")
		{
			Engine.Scenes.Add(new KeyValuePair<string, Action>("Demo", Demo));
			return;
		}
		bool web = mode == "web";
		// A second argument makes the preloader build for another site. Without one, site is null
		// and the build is for Bratalin.
		string site = args.Length > 1 ? args[1] : null;
		if (web)
		{
			Application.absoluteURL = site ?? "";
			// Level1 streams in over the first second.
			Engine.StreamProgress = level => Math.Min(1f, Time.frameCount / 60f);
		}
		// The lambda captures web and whether a site was given, for when the engine loads this
		// scene.
		Engine.Scenes.Add(new KeyValuePair<string, Action>("Preloader", () => Preloader(web, site != null)));
		Engine.Scenes.Add(new KeyValuePair<string, Action>("Level1", Level1));
	}

	static GameObject Make(string name, Transform parent)
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		return o;
	}

	/// <summary>Gives each empty widget field of the script a child object named for the field.</summary>
	static T Wire<T>(T script, params string[] leave) where T : Component
	{
		// The walk goes from the script's own type up to MonoBehaviour. DeclaredOnly takes each
		// class's fields once, including a base class's private ones.
		for (var t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (Widgets.Contains(f.FieldType) && f.GetValue(script) == null && !leave.Contains(f.Name))
				{
					var child = Make(f.Name, script.transform);
					// The field type is known only at run time, so AddComponent<T> is closed over
					// it by reflection and invoked on the child.
					f.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(child, null));
				}
		return script;
	}

	static T Panel<T>(Transform parent, params string[] leave) where T : MonoBehaviour
	{
		var o = Make(typeof(T).Name, parent);
		// Every panel starts hidden. Level1 then shows the main menu.
		o.AddComponent<UIPanel>().alpha = 0;
		// GuiALRORIO.PT and GuiManager look up this PanelTween to show and hide the panel.
		o.AddComponent<PanelTween>();
		return Wire(o.AddComponent<T>(), leave);
	}

	static FieldInfo Field(object script, string field)
	{
		return script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}

	static void Set(object script, string field, object value)
	{
		Field(script, field).SetValue(script, value);
	}

	static UISprite Sprite(string name, Transform parent, string spriteName)
	{
		var s = Make(name, parent).AddComponent<UISprite>();
		s.spriteName = spriteName;
		return s;
	}

	public static void Preloader(bool web, bool otherSite)
	{
		var o = new GameObject("Preloader");
		o.AddComponent<UIPanel>();
		var p = Wire(o.AddComponent<PreLoader>());
		p.CurrentBuildDevice = web ? PreLoader.DeviceType.Web : PreLoader.DeviceType.Mobile;
		p.SiteToBuildFor = otherSite ? PreLoader.SelectedGameType.Other : PreLoader.SelectedGameType.Bratalin;
		p.website1 = Sites[0];
		p.website2 = Sites[1];
		p.website3 = Sites[2];
		p.linkURL = PublisherLink;
		p.progressBar.value = 0;
		// The logo sprites are children of the preloader, so Screen lists them under its panel.
		p.bratalinGameLogo = Sprite("bratalinGameLogo", o.transform, "PublisherLogo").gameObject;
		p.mobileGameLogo = Sprite("mobileGameLogo", o.transform, "MobileLogo").gameObject;
		p.mobileGameLogo.SetActive(false);
	}

	static LevelGui Level(Transform table, int num, float time, float star2, float star3, ParkingChecker.TypeOfParking parking)
	{
		// Naming the button by its number gives the path that Host's "level" command looks up.
		var o = Make(num.ToString(), table);
		o.AddComponent<UIButton>();
		o.AddComponent<LevelButtonMessage>();
		var level = Wire(o.AddComponent<LevelGui>());
		// For example, level 1 gets 60 s to complete, with star thresholds of 20 and 40.
		level.TimeToComplete = time;
		level.Star2Time = star2;
		level.Star3Time = star3;
		level.ParkingType = parking;
		return level;
	}

	static ImlLevelEditorData.LevelData Spot(float x, float z, float yaw, float parkX, float parkZ, float parkYaw)
	{
		// Start and parking spots lie on the ground plane, turned only about the vertical axis.
		return new ImlLevelEditorData.LevelData
		{
			startPosition = new Vector3(x, 0, z),
			startRotation = Quaternion.Euler(0, yaw, 0),
			parkingPosition = new Vector3(parkX, 0, parkZ),
			parkingRotation = Quaternion.Euler(0, parkYaw, 0)
		};
	}

	static GameObject Vehicle(string name, float x)
	{
		var o = new GameObject(name);
		// Vehicles stand at z = -20, spread along x by their given offset.
		o.transform.position = new Vector3(x, 0, -20);
		o.AddComponent<Rigidbody>();
		o.AddComponent<Player>();
		o.AddComponent<CarControl>();
		o.AddComponent<PlayerHealth>();
		return o;
	}

	public static void Level1()
	{
		var camera = Make("Camera", new GameObject("MainMenu").transform).transform;
		Panel<P_MainMenu>(camera).GetComponent<UIPanel>().alpha = 1;
		Panel<P_Tutorial>(camera);
		Panel<P_Credits>(camera);

		var options = Panel<P_Options>(camera);
		// Wire filled these private fields, so they are read back by name.
		var quality = (UISlider)Field(options, "_qualitySlider").GetValue(options);
		quality.numberOfSteps = 6;
		quality.value = 0.8f;
		// The listener is added after the value is set, so building the scene does not run
		// OnQualitySliderChange.
		quality.onChange.Add(new EventDelegate(options.OnQualitySliderChange));
		((UILabel)Field(options, "_qualitySliderLabel").GetValue(options)).text = "5";

		Panel<P_HighScores>(camera).levels.value = "1";

		var levels = Panel<P_Levels>(camera);
		var table = Make("LevelTable", levels.transform).transform;
		Level(table, 1, 60, 20, 40, ParkingChecker.TypeOfParking.Forward);
		Level(table, 2, 90, 30, 60, ParkingChecker.TypeOfParking.Reverse);
		Level(table, 3, 120, 40, 80, ParkingChecker.TypeOfParking.Forward);
		Set(levels, "_levelTableParent", table);
		var map = ScriptableObject.CreateInstance<ImlLevelEditorData>();
		// There is one entry per level button. LoadLevel(2) reads index 1, starting at (10,0,0)
		// with yaw 90 and parking at (40,0,0).
		map.levels = new[] { Spot(0, 0, 0, 0, 30, 0), Spot(10, 0, 90, 40, 0, 90), Spot(-10, 5, 180, -10, -40, 180) };
		Set(levels, "_mapData", map);

		Panel<P_VehicleSelection>(camera);
		Panel<P_ControlSelection>(camera);
		Panel<P_Difficulty>(camera);

		var hud = Panel<P_HUD>(camera);
		var top = Make("Top", hud.transform).transform;
		Make("Label", top).AddComponent<UILabel>();
		hud.steeringWheel.enabled = false;
		// Three camera positions are set, each a distance and height pair.
		hud.camPositions = new[]
		{
			new P_HUD.CamPostions { camDistance = 10, camHeight = 5 },
			new P_HUD.CamPostions { camDistance = 6, camHeight = 3 },
			new P_HUD.CamPostions { camDistance = 16, camHeight = 9 }
		};

		Panel<P_PauseMenu>(camera);
		// scoreLabel is left out of Wire. The score text is instead a label at
		// Centre/Text/ScoreTitle/Score.
		var score = Panel<P_ScoreScreen>(camera, "scoreLabel");
		var scoreTitle = Make("ScoreTitle", Make("Text", Make("Centre", score.transform).transform).transform).transform;
		Make("Score", scoreTitle).AddComponent<UILabel>();
		Panel<P_RateUsScreen>(camera).androidLink = StoreLink;
		Panel<P_LoadingScreen>(camera);
		Panel<P_PostScoresScreen>(camera);
		Panel<P_ShowScoresScreen>(camera);
		Panel<P_YouLostScreen>(camera);

		var speaker = Make("Speaker", camera);
		// With its own UIPanel, the speaker is skipped under the main menu and listed as a
		// separate panel.
		speaker.AddComponent<UIPanel>();
		speaker.AddComponent<P_Speakers>().speakerIcon = speaker.AddComponent<UISprite>();
		speaker.GetComponent<UISprite>().spriteName = "SoundOnclick";

		new GameObject("GuiManager").AddComponent<GuiManager>();
		new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("MinuteCounter").AddComponent<MinuteCounter>();
		new GameObject("CYVEVOAnalytics").AddComponent<CYVEVOAnalytics>();
		new GameObject("BratalinAPI").AddComponent<BratalinAPI>();
		new GameObject("ReferenceManager").AddComponent<ReferenceManager>().scoreSystem = new GameObject("ScoreSystem").AddComponent<ScoreSystem>();
		// The checker starts disabled, so no parking is checked until something turns it on.
		new GameObject("ParkingChecker").AddComponent<ParkingChecker>().enabled = false;
		new GameObject("VehicleSelection").AddComponent<VehicleSelection>().PlayableVehicles = new[] { Vehicle("SchoolBus", 0), Vehicle("CityBus", 6) };

		var main = new GameObject("Main Camera");
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.AddComponent<CamSmoothFollow>();
		var selectionCamera = new GameObject("VehicleSelectionCamera");
		selectionCamera.AddComponent<Camera>();
		// The selection camera starts inactive. P_Levels gets both cameras below.
		selectionCamera.SetActive(false);
		levels.mainCamera = main;
		levels.vehicleSelectionCamera = selectionCamera;
		levels.startingPosition = new GameObject("StartingPosition").transform;
	}

	public static void Demo()
	{
		var car = new GameObject("Car");
		car.AddComponent<RGK_BasicCar>();
		var driver = Make("_CameraTarget", car.transform).transform;
		Make("_CameraTarget_Bumper", car.transform);

		var manager = new GameObject("TouchDriveManager").AddComponent<TouchDriveManager>();
		// There are eleven touch items, so Host's "touch" command takes indexes 0 to 10.
		manager.TouchItems = Enumerable.Range(0, 11).Select(i => new TouchItem()).ToArray();
		manager.SwitchTemplate(TouchDriveManagerBase.eControlTemplate.ThrottleBrakeButton_Steer);

		var camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var smooth = camera.AddComponent<SmoothCamera>();
		// The camera follows the car's _CameraTarget child, whose name Host's demo screen prints.
		smooth.target = driver;

		var controller = car.AddComponent<TouchDriveDemoCarController>();
		controller.TouchDriveManager = manager;
		controller.CarCamera = smooth;
	}
}
