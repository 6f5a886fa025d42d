// Stand-in for the game server's answer packages: its data in the shape the game decodes from
// JSON (objects as Dictionary<string, object>, lists as List<object>, whole numbers as long).
using System;
using System.Collections.Generic;
using com.ea.starpowerapi;
using Extensions.RankingDataPackages;
using Extensions.SportData;

namespace Extensions.SportDataPackages
{
	public static class Package
	{
		public static Dictionary<string, object> Object(params object[] pairs) {
			Dictionary<string, object> obj = new Dictionary<string, object>();
			for (int i = 0; i < pairs.Length; i += 2) obj[(string)pairs[i]] = pairs[i + 1];
			return obj;
		}

		public static Dictionary<string, object> Answer(string result, params object[] pairs) {
			Dictionary<string, object> answer = Object(pairs);
			answer["Result"] = result;
			return answer;
		}

		public static object Number(double value) {
			return Math.Floor(value) == value ? (object)(long)value : value;
		}

		public static List<object> List<T>(IEnumerable<T> items, Func<T, object> pack) {
			List<object> list = new List<object>();
			foreach (T item in items) list.Add(pack(item));
			return list;
		}

		public static object Of(CatalogueItem item, Account account) {
			return Object("ItemId", item.ItemId, "Price", item.Price, "OnceOnly", item.OnceOnly, "Tokens", item.Tokens,
				"Owned", account.OwnedItems.Contains(item.ItemId));
		}

		public static object Of(Challenge challenge, Account account, bool owned) {
			return Object("ChallengeId", challenge.Id, "Name", challenge.Name, "Owned", owned,
				"Prizes", List(challenge.Prizes, p => p),
				"Rounds", List(challenge.Rounds, r => Object("Name", r.Name, "Division", Of(r.Division, account))));
		}

		public static object Of(DivisionStanding division, Account account) {
			string highest = division.HighestPlayer();
			return Object("Status", division.Status,
				"HighestScore", Number(highest.Length > 0 ? division.Scores[highest] : 0.0),
				"HighestPlayerName", highest,
				"OwnScore", Number(division.Scores.ContainsKey(account.DisplayName) ? division.Scores[account.DisplayName] : 0.0),
				"QualifyingScore", Number(division.QualifyingScore));
		}
	}
}
