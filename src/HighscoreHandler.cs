/*
 * Keeps a top-ten list on the device: AddScore reads the saved entries back through GetHighscores,
 * adds the new one, sorts and trims the list, then rewrites the whole string under the same key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScoreListEntry
{
	public int mScore;
	public string mCompetitionName;
	public string mDate;
}

/// <summary>
/// The ten best scores of this device, saved in PlayerPrefs one per line as score, name and date.
/// </summary>
public class HighscoreHandler
{
	public static void AddScore(int score, string competitionName) {
		List<ScoreListEntry> scores = new List<ScoreListEntry>(GetHighscores());
		scores.Add(new ScoreListEntry { mScore = score, mCompetitionName = competitionName, mDate = DateTime.Now.ToString("yyyy-MM-dd") });
		// Sorts by score, highest first; with 11 entries after adding, RemoveRange(10, 1) drops
		// the lowest.
		scores.Sort((a, b) => b.mScore.CompareTo(a.mScore));
		if (scores.Count > 10) scores.RemoveRange(10, scores.Count - 10);
		string saved = string.Empty;
		foreach (ScoreListEntry entry in scores) {
			// Tabs and newlines in the name become spaces, because they separate fields and lines
			// when read back.
			saved += entry.mScore + "\t" + entry.mCompetitionName.Replace('\t', ' ').Replace('\n', ' ') + "\t" + entry.mDate + "\n";
		}
		PlayerPrefs.SetString("Highscores", saved);
	}

	public static ScoreListEntry[] GetHighscores() {
		List<ScoreListEntry> scores = new List<ScoreListEntry>();
		foreach (string line in PlayerPrefs.GetString("Highscores").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
			string[] parts = line.Split('\t');
			scores.Add(new ScoreListEntry { mScore = int.Parse(parts[0]), mCompetitionName = parts[1], mDate = parts[2] });
		}
		return scores.ToArray();
	}
}
