/// <summary>
/// Two resolution quality levels; GameplayQuality saves the chosen one.
/// </summary>
public enum GameplayQualityLevel { High, Low }
