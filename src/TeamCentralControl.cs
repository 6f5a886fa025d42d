/// <summary>
/// Which team's edition this build is, and what follows from it.
/// </summary>
public class TeamCentralControl
{
	public static Team Team = Team.MELBEBEX;
	public static AppStatus AppStatus = AppStatus.LIVE;
	/// <summary>One language file each under Resources/Languages.</summary>
	public static string[] AvailableLanguages = { "English", "Swedish" };
	public const string UpdateURL = "https://play.google.com/store/apps";

	public static string TeamName { get { return Team.ToString(); } }
}
