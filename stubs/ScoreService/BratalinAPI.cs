// Stand-in for the publisher's online score service (a game server, not rebuilt): posted scores
// are kept in memory per level and every answer comes on a later frame, as a network reply does.
// The host sets unreachable to make both calls fail.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HighScore
{
	public string User;
	public int Score;

	public HighScore(string user, int score)
	{
		User = user;
		Score = score;
	}
}

public class BratalinAPI : ALRORIOSingleton<BratalinAPI>
{
	const int ReplyFrames = 6;

	public bool unreachable;

	readonly Dictionary<int, List<HighScore>> scores = new Dictionary<int, List<HighScore>>();

	/// <summary>Non-empty, letters and digits only.</summary>
	public bool IsValidFieldString(string s)
	{
		return !string.IsNullOrEmpty(s) && s.All(char.IsLetterOrDigit);
	}

	public void PostHighscores(HighScore highScore, int level, Action onSuccess, Action<Exception> onFail)
	{
		StartCoroutine(Answer(() =>
		{
			if (!scores.ContainsKey(level)) scores[level] = new List<HighScore>();
			scores[level].Add(highScore);
			onSuccess();
			return true;
		}, onFail));
	}

	/// <summary>The level's best scores first, at most count; a level with no scores fails.</summary>
	public void GetHighscores(int level, int count, Action<HighScore[]> onSuccess, Action<Exception> onFail)
	{
		StartCoroutine(Answer(() =>
		{
			List<HighScore> posted;
			if (!scores.TryGetValue(level, out posted)) return false;
			onSuccess(posted.OrderByDescending(s => s.Score).Take(count).ToArray());
			return true;
		}, onFail));
	}

	IEnumerator Answer(Func<bool> work, Action<Exception> onFail)
	{
		for (int frame = 0; frame < ReplyFrames; frame++)
		{
			yield return null;
		}
		if (unreachable) onFail(new TimeoutException("Score service unreachable"));
		else if (!work()) onFail(new KeyNotFoundException("No scores posted"));
	}
}
