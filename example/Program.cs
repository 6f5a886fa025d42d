using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A practice set, played as a person would: tap Practice, swipe along each arrow in the middle of
/// its life, and watch the shot.
/// </summary>
public static class Program
{
	public static void Main() {
		foreach (string line in PlayPracticeSet()) Console.WriteLine(line);
	}

	public static List<string> PlayPracticeSet() {
		Scenes.Load();
		Scenes.Tap(Scenes.PracticeButton);
		Engine.Frame();
		return PlaySet(arrow => Scenes.Direction(arrow));
	}

	/// <summary>
	/// Plays the set that starts: each arrow gets the swipe that swipe gives for it in the middle of
	/// its two-second life (none for a zero swipe), until a screen shows after the shot. Gives each
	/// arrow with its rating, then the shot.
	/// </summary>
	public static List<string> PlaySet(Func<ArrowDirection, Vector3> swipe) {
		List<string> lines = new List<string>();
		bool[] shown = new bool[Scenes.FeedbackTexts.Length];
		string shot = "Shot: none";
		Action frame = () => {
			Engine.Frame();
			if (Scenes.GoalAnimation.isPlaying) shot = "Shot: goal";
			if (Scenes.FailAnimation.isPlaying) shot = "Shot: miss";
			for (int i = 0; i < shown.Length; ++i) {
				bool now = Scenes.FeedbackTexts[i].IsActive;
				if (now && !shown[i]) lines[lines.Count - 1] += ": " + Scenes.FeedbackTexts[i].name;
				shown[i] = now;
			}
		};
		for (int frames = 0; frames < 3000 && !Scenes.NextShotScreen.activeSelf && !Scenes.RetryScreen.activeSelf && !Scenes.SummaryScreen.activeSelf; ++frames) {
			frame();
			int arrow = Array.FindIndex(Scenes.Arrows, a => a.activeSelf);
			if (arrow < 0 || lines.Count > 0 && lines[lines.Count - 1] == "Arrow " + (ArrowDirection)arrow) continue;
			lines.Add("Arrow " + (ArrowDirection)arrow);
			Vector3 direction = swipe((ArrowDirection)arrow);
			if (direction == Vector3.zero) continue;
			for (int i = 0; i < 28; ++i) frame();
			Vector3 middle = new Vector3(400f, 300f, 0f);
			Engine.Press(middle);
			frame();
			Engine.Release(middle + direction * 100f);
			frame();
		}
		lines.Add(shot);
		return lines;
	}
}
