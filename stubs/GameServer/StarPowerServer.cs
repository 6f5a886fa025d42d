// Stand-in for the game's server (not the server itself): an in-process copy of its API that keeps
// accounts, a catalogue, challenges and sessions, and computes each answer from that state in the
// shape the game decodes from JSON. The host seeds it.
using System;
using System.Collections.Generic;
using Extensions.RankingDataPackages;
using Extensions.RequestPackages;
using Extensions.SportData;
using Extensions.SportDataPackages;

namespace com.ea.starpowerapi
{
	public class Account
	{
		public string TokenId;
		public string Email;
		public string DisplayName;
		public long Credits;
		public double Form;
		public List<string> OwnedItems = new List<string>();
	}

	public class StarPowerServer
	{
		private class Session { public Account Account; public Challenge Challenge; }

		/// <summary>The server the game talks to.</summary>
		public static StarPowerServer Current = new StarPowerServer();

		public string RequiredVersion = "1.0";
		public readonly List<Account> Accounts = new List<Account>();
		public readonly Dictionary<string, CatalogueItem> Catalogue = new Dictionary<string, CatalogueItem>();
		public readonly List<Challenge> Challenges = new List<Challenge>();
		private readonly Dictionary<string, Session> mSessions = new Dictionary<string, Session>();

		public Dictionary<string, object> Handle(Request request) {
			if (request is ResetPasswordRequest) {
				string email = ((ResetPasswordRequest)request).Email;
				return Package.Answer(Accounts.Exists(a => a.Email == email) ? "Success" : "UnknownEmail");
			}
			Account account = Accounts.Find(a => a.TokenId == request.TokenId);
			// The challenges are listed to a device without a sign-in too: no scores, nothing bought.
			if (account == null && request is ChallengesRequest && string.IsNullOrEmpty(request.TokenId)) account = new Account { DisplayName = string.Empty };
			if (account == null) return Package.Answer("NoTokenID");
			if (request.Version != RequiredVersion) return Package.Answer("IncorrectVersionId");
			if (request is CatalogueRequest) return Package.Answer("Success", "Items", Package.List(Catalogue.Values, i => Package.Of(i, account)));
			if (request is ChallengesRequest) return Package.Answer("Success", "Challenges", Package.List(Challenges, c => Package.Of(c, account, Owns(account, c.Id))));
			if (request is StartGameRequest) return StartGame(account, ((StartGameRequest)request).ChallengeId);
			if (request is BuyItemsRequest) return BuyItems(account, (BuyItemsRequest)request);
			if (request is RedeemPurchaseRequest) return RedeemPurchase(account, ((RedeemPurchaseRequest)request).ProductId);
			if (request is ReportScoreRequest) return ReportScore(account, (ReportScoreRequest)request);
			return Package.Answer("UnknownRequest");
		}

		private bool Owns(Account account, string itemId) {
			return !Catalogue.ContainsKey(itemId) || account.OwnedItems.Contains(itemId);
		}

		private Dictionary<string, object> StartGame(Account account, string challengeId) {
			Challenge challenge = Challenges.Find(c => c.Id == challengeId);
			if (challenge == null) return Package.Answer("UnknownChallenge");
			if (!Owns(account, challengeId)) return Package.Answer("ChallengeNotOwned");
			string sessionId = Guid.NewGuid().ToString("N");
			mSessions[sessionId] = new Session { Account = account, Challenge = challenge };
			return Package.Answer("Success", "SessionId", sessionId, "Form", Package.Number(account.Form),
				"ActiveItems", Package.List(account.OwnedItems, i => i));
		}

		/// <summary>Takes the catalogue price of the items; once-only items stay with the account.</summary>
		private Dictionary<string, object> BuyItems(Account account, BuyItemsRequest request) {
			if (!string.IsNullOrEmpty(request.SessionId) && !mSessions.ContainsKey(request.SessionId)) return Package.Answer("UnknownSession");
			long cost = 0;
			foreach (string id in request.ItemIds) {
				if (!Catalogue.ContainsKey(id)) return Package.Answer("UnknownItem");
				if (Catalogue[id].OnceOnly && account.OwnedItems.Contains(id)) return Package.Answer("AlreadyOwned");
				cost += Catalogue[id].Price;
			}
			if (cost != request.ExpectedCost) return Package.Answer("PriceChanged");
			if (account.Credits < cost) return Package.Answer("NotEnoughCredits");
			account.Credits -= cost;
			foreach (string id in request.ItemIds) {
				if (Catalogue[id].OnceOnly) account.OwnedItems.Add(id);
			}
			return Package.Answer("Success", "CreditsLeft", account.Credits);
		}

		/// <summary>A paid package adds its tokens; a once-only one stays with the account.</summary>
		private Dictionary<string, object> RedeemPurchase(Account account, string productId) {
			if (!Catalogue.ContainsKey(productId) || Catalogue[productId].Tokens <= 0) return Package.Answer("UnknownItem");
			CatalogueItem item = Catalogue[productId];
			if (item.OnceOnly && account.OwnedItems.Contains(productId)) return Package.Answer("AlreadyOwned");
			account.Credits += item.Tokens;
			if (item.OnceOnly) account.OwnedItems.Add(productId);
			return Package.Answer("Success", "Credits", account.Credits);
		}

		/// <summary>The score stands in the division of the challenge's current round.</summary>
		private Dictionary<string, object> ReportScore(Account account, ReportScoreRequest request) {
			if (!mSessions.ContainsKey(request.SessionId)) return Package.Answer("UnknownSession");
			Session session = mSessions[request.SessionId];
			mSessions.Remove(request.SessionId);
			session.Challenge.CurrentRound().Division.Record(account.DisplayName, request.Score);
			return Package.Answer("Success");
		}
	}
}
