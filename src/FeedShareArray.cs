/// <summary>
/// Serializable wrapper that holds an array of FeedShare records.
/// </summary>
[System.Serializable]
public class FeedShareArray{
	
	public FeedShare[] mShares;
	
}
