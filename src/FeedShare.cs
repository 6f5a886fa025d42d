/// <summary>
/// Serializable feed-share data; shortlocation is serialized but hidden in the Inspector.
/// </summary>
[System.Serializable]
public class FeedShare
{
	public string id;
	public string location;
	[UnityEngine.HideInInspector]public string shortlocation;
	public string message;
	public string imagepath;
	public string link;
	public string linkname;
	public string caption;


}
