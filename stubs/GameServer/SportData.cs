// Stand-in for the game server's sport data: the catalogue's items and the challenges it runs.
using System.Collections.Generic;
using Extensions.RankingDataPackages;

namespace Extensions.SportData
{
	public class CatalogueItem
	{
		public string ItemId;
		public long Price;
		public bool OnceOnly;
		/// <summary>The tokens a token package gives; 0 for other items.</summary>
		public long Tokens;
	}

	public class Round
	{
		public string Name;
		public DivisionStanding Division = new DivisionStanding();
	}

	public class Challenge
	{
		public string Id;
		public string Name;
		public List<string> Prizes = new List<string>();
		public List<Round> Rounds = new List<Round>();

		/// <summary>The last round that has begun, or the first.</summary>
		public Round CurrentRound() {
			Round current = Rounds[0];
			foreach (Round round in Rounds) {
				if (round.Division.Status != DivisionStanding.Upcoming) current = round;
			}
			return current;
		}
	}
}
