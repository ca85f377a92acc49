// Stand-in for the game engine's immediate-mode GUI (UnityEngine.GUI, GUILayout): each control
// is written to Engine.Drawn as text instead of drawn, and a button reports the click the host
// asked for (Engine.GuiClick, matched by its caption with line breaks as spaces), a slider the
// value it asks for.
using System.Globalization;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Engine.Draw("window " + text);
			func(id);
			return clientRect;
		}

		public static void Label(Rect position, string text) { Engine.Draw(text); }

		public static bool Button(Rect position, string text) { return Engine.Clicked(text); }
	}

	public static class GUILayout
	{
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void Label(string text, params GUILayoutOption[] options) { Engine.Draw(text); }

		public static bool Button(string text, params GUILayoutOption[] options) { return Engine.Clicked(text); }

		/// <summary>Clicking the caption flips the value.</summary>
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			return Engine.Clicked(text, value ? "on " : "off ") != value;
		}

		/// <summary>A click "slider VALUE" moves it to that value, kept within its range.</summary>
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			float moved;
			if (Engine.GuiClick != null && Engine.GuiClick.StartsWith("slider ")
				&& float.TryParse(Engine.GuiClick.Substring(7), NumberStyles.Float, CultureInfo.InvariantCulture, out moved))
				value = Mathf.Clamp(moved, leftValue, rightValue);
			Engine.Draw("slider " + value.ToString(CultureInfo.InvariantCulture));
			return value;
		}
	}
}
