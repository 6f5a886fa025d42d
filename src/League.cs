/// <summary>
/// The rounds of a challenge, in the order they are played.
/// </summary>
public enum League { Qualifying, QuarterFinal, SemiFinal, Final }
