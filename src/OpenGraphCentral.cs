/*
 * Builds an Open Graph object path for a challenge, league, prize, player, title or package from a
 * fixed base path, the app id and an object-specific part, then passes it with the action name,
 * the object type, optional parameters and the callback to SocialManager.OpenGraphAction.
 */
using UnityEngine;


public class OpenGraphCentral : MonoBehaviour {
	
	/// <summary>
	/// Prefix of every object path; the app id is appended directly, so the prefix must end with a
	/// slash.
	/// </summary>
	private const string OpenGraphObjectBasePath = "http://game-site.example/wp-content/asstets201201/_facebook_items/og/";
	
	
	/// Challenge
	public static void ActOnChallenge(string typeOfAction, 
			string challengeGuid, string optionalParameters, System.Action afterPostingAction)
	{
		// For challenge guid abc the path is base, app id, then /challenges/abc/challenge.php.
		string objectPath = OpenGraphObjectBasePath + SocialManager.fbappid + "/challenges/" + 
							challengeGuid + "/challenge.php";
		SocialManager.OpenGraphAction(typeOfAction, "challenge", objectPath, optionalParameters, afterPostingAction);
	}
	
	
	
	/// League
	public static void ActOnLeague(string typeOfAction, string challengeGuid, int leagueIndex,
			 							string optionalParameters, System.Action afterPostingAction)
	{
		string objectPath = OpenGraphObjectBasePath + SocialManager.fbappid + "/challenges/" + challengeGuid;
		
		// Indexes 0 to 3 pick the qualify, quarter, semi and final pages; any other index,
		// negatives included, gives notaleague.php.
		switch(leagueIndex)
		{
			case 0:
				objectPath += "/qualify.php";
			break;
			case 1:
				objectPath += "/quarter.php";
			break;
			case 2:
				objectPath += "/semi.php";
			break;
			case 3:
				objectPath += "/final.php";
			break;
		
			default:
				objectPath += "/notaleague.php";
			break;
		}
		
		SocialManager.OpenGraphAction(typeOfAction, "league", objectPath, optionalParameters, afterPostingAction);
	}
	
	
	
	/// Prizes
	public static void ActOnPrize(string typeOfAction, string challengeGuid,
			 string optionalParameters, System.Action afterPostingAction)
	{
		string objectPath = OpenGraphObjectBasePath + SocialManager.fbappid + "/challenges/" + challengeGuid +
			 				"/prize.php";
		
		SocialManager.OpenGraphAction(typeOfAction, "prize", objectPath, optionalParameters, afterPostingAction);
	}
	
	
	
	/// Player
	public static void ActOnPlayer(string typeOfAction, string playerGuid, 
			string optionalParameters, System.Action afterPostingAction)
	{
		// Player objects sit directly under /players/ as the guid plus .php, with no subfolder.
		string objectPath = OpenGraphObjectBasePath + SocialManager.fbappid + "/players/" + playerGuid +
			 				".php";
		
		SocialManager.OpenGraphAction(typeOfAction, "player", objectPath, optionalParameters, afterPostingAction);
	}
	
	
	
	/// Title
	public static void ActOnTitle(string typeOfAction, int title, 
								  string optionalParameters, System.Action afterPostingAction)
	{
		// The title number is written in decimal, so title 3 gives /titles/title3.php.
		string objectPath = OpenGraphObjectBasePath + SocialManager.fbappid + "/titles/title" +
							title.ToString() + ".php";
		
		SocialManager.OpenGraphAction(typeOfAction, "title", objectPath, optionalParameters, afterPostingAction);
	}



	/// Package
	public static void ActOnPackage(string typeOfAction, string productId,
			string optionalParameters, System.Action afterPostingAction)
	{
		// Package paths are the product id plus .php under /packages/.
		string objectPath = OpenGraphObjectBasePath + SocialManager.fbappid + "/packages/" + productId + ".php";

		SocialManager.OpenGraphAction(typeOfAction, "package", objectPath, optionalParameters, afterPostingAction);
	}
}
