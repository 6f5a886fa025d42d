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

	/// <summary>Each arrow with the rating its swipe got, then the shot.</summary>
	public static List<string> PlayPracticeSet() {
		Scenes.Load();
		Scenes.Tap(Scenes.PracticeButton);
		Engine.Frame();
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
		for (int frames = 0; frames < 3000 && !Scenes.NextShotScreen.activeSelf; ++frames) {
			frame();
			int arrow = Array.FindIndex(Scenes.Arrows, a => a.activeSelf);
			if (arrow < 0) continue;
			lines.Add("Arrow " + (ArrowDirection)arrow);
			// The arrow is in the middle of its two-second life after thirty frames.
			for (int i = 0; i < 28; ++i) frame();
			Vector3 middle = new Vector3(400f, 300f, 0f);
			Engine.Press(middle);
			frame();
			Engine.Release(middle + Scenes.Direction((ArrowDirection)arrow) * 100f);
			frame();
		}
		lines.Add(shot);
		return lines;
	}
}
