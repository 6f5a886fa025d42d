/// <summary>
/// The teams a build can be made for; TeamCentralControl holds the current one.
/// </summary>
public enum Team { MELBEBEX, SLALRITO }
