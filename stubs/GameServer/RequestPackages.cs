// Stand-in for the game server's requests: what the game sends, with its sign-in token and version.
using System.Collections.Generic;

namespace Extensions.RequestPackages
{
	public class Request
	{
		public string TokenId;
		public string Version;
	}

	public class CatalogueRequest : Request { }

	public class ChallengesRequest : Request { }

	public class StartGameRequest : Request { public string ChallengeId; }

	public class BuyItemsRequest : Request
	{
		public string SessionId;
		public List<string> ItemIds;
		public long ExpectedCost;
	}

	/// <summary>A token package that billing says is paid.</summary>
	public class RedeemPurchaseRequest : Request { public string ProductId; }

	public class ResetPasswordRequest : Request { public string Email; }

	public class ReportScoreRequest : Request
	{
		public string SessionId;
		public double Score;
	}
}
