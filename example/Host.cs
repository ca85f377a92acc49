/*
 * Drives the engine from text commands and renders what the player would see as text. The
 * constructor registers the scenes from the start arguments, loads scene 0 and runs one frame. Do
 * splits a command line into words and acts on it. Most commands then advance one frame before
 * Screen renders the result. Screen lists the shown panels and their widgets, or the demo car's
 * state when the host runs the demo. It then adds the engine log lines that no earlier Screen call
 * returned, tracked through logShown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the first scene, runs frames of 1/60 s, hands a player's typed
/// input on and tells what the player would see.
/// </summary>
public class Host
{
	/// <summary>
	/// Do runs one step of this length after a command, and Wait steps in this size.
	/// </summary>
	public const float FrameTime = 1 / 60f;

	readonly bool demo;
	/// <summary>
	/// This is how many Engine.Log entries Screen has already returned, so each call prints only
	/// the lines added since.
	/// </summary>
	int logShown;

	public Host(params string[] args)
	{
		// The scenes must be registered before Load(0) asks for the first one.
		Scenes.Register(args);
		demo = args.Length > 0 && args[0] == "demo";
		Engine.Load(0);
		// One frame runs right after the load, so the first Screen shows the scene after a frame.
		Engine.Frame(FrameTime);
	}

	/// <summary>Carries out one command and returns what the player sees after it, or null to quit.</summary>
	public string Do(string line)
	{
		// Empty entries are dropped, so doubled spaces do not shift the word positions. A blank
		// line returns the screen without running a frame.
		var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return Screen();
		// rest holds every word after the command word, joined by single spaces, as park and gui
		// read it.
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "quit":
				return null;
			case "click":
				// A missing word throws IndexOutOfRangeException, which Program reports as "Cannot
				// do that".
				Find(words[1]).SendMessage(words[2]);
				break;
			case "level":
				// Level buttons are named by their number under the level table, so "level 2"
				// finds ".../LevelTable/2".
				var button = GameObject.Find("MainMenu/Camera/P_Levels/LevelTable/" + words[1]);
				if (button == null) throw new ArgumentException("No level " + words[1]);
				Tap(button);
				break;
			case "key":
				// The key name must match a KeyCode member, as in "key Escape". An unknown name
				// makes Enum.Parse throw ArgumentException.
				Engine.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "wait":
				// wait runs its own frames and returns at once, without the extra frame that other
				// commands get.
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				return Screen();
			case "set":
				// words[1] names the object and words[2] its direct child, and all later words
				// form the value. FindChild gives null for an unknown child, so .gameObject then
				// throws NullReferenceException.
				SetValue(Find(words[1]).transform.FindChild(words[2]).gameObject, string.Join(" ", words.Skip(3)));
				break;
			case "park":
				Park(rest == "reverse");
				break;
			case "offline":
				// Each "offline" flips reachability, so two in a row restore it.
				BratalinAPI.I.unreachable = !BratalinAPI.I.unreachable;
				Debug.Log("Score service " + (BratalinAPI.I.unreachable ? "unreachable" : "reachable"));
				break;
			case "touch":
				var manager = (TouchDriveManager)Resources.FindObjectsOfTypeAll(typeof(TouchDriveManager))[0];
				var item = manager.TouchItems[int.Parse(words[1])];
				float turn;
				// turned is true only for a number. "on" presses the control without changing its
				// value, and any other word releases it.
				bool turned = float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out turn);
				// While touch is off (the demo's pause) nothing can be pressed; the wheel let go comes back to 0.
				item.IsPressed = (words[2] == "on" || turned) && manager.EnableTouch;
				// For example, "touch 3 0.5" sets 0.5, "touch 3 2" clamps to 1, "touch 3 on" keeps
				// the old value and "touch 3 off" gives 0.
				item.CurrentFloat = !item.IsPressed ? 0 : turned ? Mathf.Clamp(turn, -1, 1) : item.CurrentFloat;
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
				break;
			case "gui":
				Engine.GuiClick = rest;
				// A slider is let go in the next frame, where Update reads the value it was moved to.
				if (rest.StartsWith("slider ")) Engine.Frame(FrameTime);
				break;
			default:
				Debug.Log("Unknown command: " + line);
				return Screen();
		}
		// Every command that breaks out of the switch advances exactly one frame. quit, wait and
		// unknown commands return earlier.
		Engine.Frame(FrameTime);
		return Screen();
	}

	public static void Wait(float seconds)
	{
		// Stopping half a frame early keeps float drift from adding a frame. For "wait 0.5", t
		// reaches 29/60 < 0.4917 but not 30/60, so 30 frames run. "wait 0" runs none.
		for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime)
			Engine.Frame(FrameTime);
	}

	static GameObject Find(string name)
	{
		// The search covers inactive objects too. With duplicate names, the first Transform found
		// wins.
		var found = Resources.FindObjectsOfTypeAll(typeof(Transform)).Cast<Transform>().FirstOrDefault(t => t.name == name);
		if (found == null) throw new ArgumentException("No object named " + name);
		return found.gameObject;
	}

	/// <summary>A tap on a button: a disabled button takes none.</summary>
	static void Tap(GameObject button)
	{
		if (button.GetComponent<UIButton>().isEnabled) button.SendMessage("OnClick");
	}

	static void SetValue(GameObject widget, string value)
	{
		// Slider takes precedence, then input, then popup list. A widget with none of these throws
		// NullReferenceException.
		if (widget.GetComponent<UISlider>() != null) widget.GetComponent<UISlider>().value = float.Parse(value, CultureInfo.InvariantCulture);
		else if (widget.GetComponent<UIInput>() != null) widget.GetComponent<UIInput>().value = value;
		else widget.GetComponent<UIPopupList>().value = value;
	}

	/// <summary>The physics' part: the selected vehicle comes to rest on the parking spot, facing its way or the other way.</summary>
	static void Park(bool reverse)
	{
		var spot = ParkingChecker.I.transform;
		var vehicle = VehicleSelection.I.SelectedVehicle;
		// The yaw is the angle of the spot's forward vector about the vertical axis. Forward
		// (1,0,0) gives 90°, and reverse makes it 270°.
		float yaw = (float)(Math.Atan2(spot.forward.x, spot.forward.z) * 180 / Math.PI) + (reverse ? 180 : 0);
		vehicle.transform.position = spot.position;
		vehicle.transform.rotation = Quaternion.Euler(0, yaw, 0);
		// Zeroing the velocity lets ParkingChecker's rest-speed test pass on its next Update.
		vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	/// <summary>The names of the panels shown.</summary>
	public static List<string> Shown()
	{
		// A panel counts as shown only while its alpha is above zero and it is active in the
		// hierarchy, as in Screen.
		return Resources.FindObjectsOfTypeAll(typeof(UIPanel)).Cast<UIPanel>().Where(p => p.alpha > 0 && p.gameObject.activeInHierarchy).Select(p => p.name).ToList();
	}

	public string Screen()
	{
		var s = new StringBuilder();
		if (demo) Demo(s);
		else
		{
			foreach (UIPanel panel in Resources.FindObjectsOfTypeAll(typeof(UIPanel)))
				if (panel.alpha > 0 && panel.gameObject.activeInHierarchy)
				{
					s.AppendLine("[" + panel.name + "]");
					Widgets(panel.transform, panel.name, "", s);
				}
			// ReferenceManager.I is null in scenes without one, such as the preloader.
			var player = ReferenceManager.I != null ? ReferenceManager.I.player : null;
			if (player != null && player.inGame)
				s.AppendLine(string.Format(CultureInfo.InvariantCulture, "round: {0:0.0} s left, health {1}, vehicle {2}{3}", MinuteCounter.I.timer, player.GetComponent<PlayerHealth>().MPlayerHealth,
					player.name, P_HUD.I.steeringWheel.enabled ? ", steering wheel on" : ""));
		}
		foreach (var line in Engine.Log.Skip(logShown)) s.AppendLine("log: " + line);
		logShown = Engine.Log.Count;
		return s.ToString();
	}

	/// <summary>The node's widgets under its name, then those of its shown children but other panels.</summary>
	static void Widgets(Transform node, string name, string path, StringBuilder s)
	{
		var label = node.GetComponent<UILabel>();
		var sprite = node.GetComponent<UISprite>();
		var slider = node.GetComponent<UISlider>();
		var input = node.GetComponent<UIInput>();
		var list = node.GetComponent<UIPopupList>();
		if (label != null && label.enabled) s.AppendLine("  " + name + ": \"" + label.text.Replace("\n", " | ") + "\"");
		if (sprite != null && sprite.enabled) s.AppendLine("  " + name + ": sprite " + sprite.spriteName);
		// The value is rounded to two decimals at most, so 0.8 prints as "0.8".
		if (slider != null) s.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0}: slider {1:0.##}", name, slider.value));
		// The colour prints as the UI kit code, such as "[ffffff]". The default text is added only
		// while the value is empty.
		if (input != null) s.AppendLine("  " + name + ": input \"" + input.value + "\" " + input.activeTextColor.Hex() + (input.value == "" ? " (shows \"" + input.defaultText + "\")" : ""));
		if (list != null) s.AppendLine("  " + name + ": list " + list.value);
		// Children with their own UIPanel are skipped here, because Screen lists them as separate
		// panels. Names are paths below the panel, such as "Top/Label".
		foreach (var child in Enumerable.Range(0, node.childCount).Select(node.GetChild))
			if (child.gameObject.activeSelf && child.GetComponent<UIPanel>() == null)
				Widgets(child, path + child.name, path + child.name + "/", s);
	}

	static void Demo(StringBuilder s)
	{
		var controller = (TouchDriveDemoCarController)Resources.FindObjectsOfTypeAll(typeof(TouchDriveDemoCarController))[0];
		foreach (var drawn in Engine.Drawn) s.AppendLine("  " + drawn);
		s.AppendLine(string.Format(CultureInfo.InvariantCulture, "throttle {0}, brake {1}, steer {2:0.##}, gear {3}, camera on {4}{5}, time scale {6}", controller.throttleInput, controller.brakeInput,
			controller.steerInput, controller.GetComponent<RGK_BasicCar>().EngineGear, controller.CarCamera.target.name,
			controller.CarCamera.target.localRotation.y != 0 ? ", looking back" : "", Time.timeScale));
	}
}
