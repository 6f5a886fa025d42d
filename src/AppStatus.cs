/// <summary>
/// Three app statuses: LIVE, STAGING and TEST.
/// </summary>
public enum AppStatus { LIVE, STAGING, TEST }
