/// <summary>
/// Ratings of one answered arrow, worst first. FeedbackHandler indexes its texts by this order.
/// </summary>
public enum ResultRating { Oops, Close, OK, Good, Great, Impressive, Excellent, Perfect, Flawless }
