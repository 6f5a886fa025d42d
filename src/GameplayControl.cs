/// <summary>
/// Keeps what the next gameplay session needs across the level load, and starts that load.
/// </summary>
public class GameplayControl
{
	public const string GameplayLevel = "Gameplay";

	public static string SessionID { get; private set; }
	public static GameDataSet Data { get; private set; }
	public static Player Player { get; private set; }

	public static void InitializeSession(string sessionID, GameDataSet data, Player player) {
		SessionID = sessionID;
		Data = data;
		Player = player;
		BonusData.SetForm((float)WebServiceParameters.Form);
		LoadingController.Load(GameplayLevel);
	}
}
