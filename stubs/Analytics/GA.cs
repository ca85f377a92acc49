// Stand-in for the game analytics kit: a design event is written to the engine's log instead of
// being sent.
using UnityEngine;

public static class GA
{
	public static readonly GA_API API = new GA_API();
}

public class GA_API
{
	public readonly GA_Design Design = new GA_Design();
}

public class GA_Design
{
	public void NewEvent(string eventName)
	{
		Debug.Log("Analytics event " + eventName);
	}
}
