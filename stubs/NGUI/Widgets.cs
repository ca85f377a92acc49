// Stand-in for the NGUI-style UI kit's widgets: panels, labels, sprites, buttons, sliders, popup
// lists, text inputs and their change callbacks. Nothing is drawn; the host reads the values.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

/// <summary>A disabled button takes no click.</summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIPopupList : MonoBehaviour
{
	public string value = "";
}

public class TweenScale : MonoBehaviour { }

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	internal static void Execute(List<EventDelegate> list)
	{
		foreach (var d in list.ToArray()) d.callback();
	}
}

/// <summary>A 0..1 slider; a new value runs onChange.</summary>
public class UISlider : MonoBehaviour
{
	float _value = 1f;
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public float value
	{
		get { return _value; }
		set
		{
			if (_value == value) return;
			_value = value;
			EventDelegate.Execute(onChange);
		}
	}
}

/// <summary>A text field; a new value runs onChange. defaultText shows while it is empty.</summary>
public class UIInput : MonoBehaviour
{
	string _value = "";
	public string defaultText = "";
	public Color activeTextColor = Color.white;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public string value
	{
		get { return _value; }
		set
		{
			if (_value == value) return;
			_value = value;
			EventDelegate.Execute(onChange);
		}
	}
}
