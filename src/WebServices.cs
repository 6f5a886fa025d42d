/*
 * Each public method fills one request package and passes it to Send. Send checks connectivity,
 * stamps the request with the sign-in token and version, and hands it to StarPowerServer.Current.
 * The answer comes back within the same call, so every WebResult returned is already done.
 */
using System.Collections.Generic;
using UnityEngine;
using com.ea.starpowerapi;
using Extensions.RequestPackages;

/// <summary>
/// The requests to the game server, each sent with the saved sign-in and the game's version.
/// Offline, a request fails at once with "NoConnection".
/// </summary>
public class WebServices
{
	public static WebResult StartGame(string challengeID) {
		return Send(new StartGameRequest { ChallengeId = challengeID });
	}

	/// <summary>
	/// The shown callers pass the PriceManager catalogue price as expectedCost and an empty session
	/// id.
	/// </summary>
	public static WebResult BuyItems(string sessionID, List<string> items, int expectedCost) {
		return Send(new BuyItemsRequest { SessionId = sessionID, ItemIds = items, ExpectedCost = expectedCost });
	}

	public static WebResult ResetPassword(string email) {
		return Send(new ResetPasswordRequest { Email = email });
	}

	public static WebResult RedeemPurchase(string productID) {
		return Send(new RedeemPurchaseRequest { ProductId = productID });
	}

	public static WebResult GetCatalogue() {
		return Send(new CatalogueRequest());
	}

	public static WebResult GetChallenges() {
		return Send(new ChallengesRequest());
	}

	public static WebResult ReportScore(string sessionID, int score) {
		return Send(new ReportScoreRequest { SessionId = sessionID, Score = score });
	}

	private static WebResult Send(Request request) {
		// A request counts as offline either when SplashManager.GoOfflineS has set the flag to
		// false or when the device has no network.
		if (!WebServiceParameters.Online || Application.internetReachability == NetworkReachability.NotReachable) {
			return new WebResult("NoConnection");
		}
		request.TokenId = AccountHandler.TokenID;
		request.Version = WebServiceParameters.Version;
		return new WebResult(StarPowerServer.Current.Handle(request));
	}
}
