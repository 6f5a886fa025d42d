// Stand-in for the Facebook SDK (not the SDK itself): a feed post and a Graph API post, each recorded
// in Posts and answered with the id it got.
using System;
using System.Collections.Generic;

public class FBResult
{
	public string Text;
	public string Error;
}

public static class FB
{
	/// <summary>Each post made: the feed's fields or the Graph path with its form data.</summary>
	public static readonly List<Dictionary<string, string>> Posts = new List<Dictionary<string, string>>();

	public static void Feed(string link, string linkName, string linkCaption, string linkDescription, string picture, Action<FBResult> callback) {
		Post(new Dictionary<string, string> { { "link", link }, { "name", linkName }, { "caption", linkCaption }, { "description", linkDescription }, { "picture", picture } }, callback);
	}

	public static void API(string query, Dictionary<string, string> formData, Action<FBResult> callback) {
		Dictionary<string, string> post = new Dictionary<string, string>(formData);
		post["path"] = query;
		Post(post, callback);
	}

	private static void Post(Dictionary<string, string> post, Action<FBResult> callback) {
		Posts.Add(post);
		if (callback != null) callback(new FBResult { Text = "{\"id\":\"" + Posts.Count + "\"}" });
	}
}
