// Stand-in for the game server's rankings: one division's scores and its standing.
using System.Collections.Generic;

namespace Extensions.RankingDataPackages
{
	public class DivisionStanding
	{
		public const string Upcoming = "Upcoming";

		public string Status = Upcoming;
		public double QualifyingScore;
		public readonly Dictionary<string, double> Scores = new Dictionary<string, double>();

		/// <summary>A player's best score counts.</summary>
		public void Record(string player, double score) {
			if (!Scores.ContainsKey(player) || Scores[player] < score) Scores[player] = score;
		}

		public string HighestPlayer() {
			string best = string.Empty;
			foreach (KeyValuePair<string, double> entry in Scores) {
				if (best.Length == 0 || entry.Value > Scores[best]) best = entry.Key;
			}
			return best;
		}
	}
}
