using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static front for posting to Facebook: feed shares from mFeedShares, and OpenGraph actions.
/// </summary>
public class SocialManager : MonoBehaviour {
	private static SocialManager Instance;

	public string mAppID;
	public FeedShareArray mFeedShares;

	public static string fbappid { get { return Instance.mAppID; } }

	private void Awake() {
		Instance = this;
	}

	public static void ShareOnFacebook(string id) {
		ShareOnFacebook(id, new Dictionary<string, string>());
	}

	/// <summary>
	/// Posts the FeedShare of that id, each tag in its texts replaced by the tag's value.
	/// </summary>
	public static void ShareOnFacebook(string id, Dictionary<string, string> tags) {
		FeedShare share = Array.Find(Instance.mFeedShares.mShares, s => s.id == id);
		if (share == null) {
			DebugManager.Log("Facebook", "No feed share with the id " + id);
			return;
		}
		FB.Feed(share.link, Replace(share.linkname, tags), Replace(share.caption, tags), Replace(share.message, tags), share.imagepath, null);
	}

	private static string Replace(string text, Dictionary<string, string> tags) {
		foreach (KeyValuePair<string, string> tag in tags) text = text.Replace(tag.Key, tag.Value);
		return text;
	}

	/// <summary>
	/// Posts the action on the object, then calls afterPostingAction whatever the answer.
	/// </summary>
	public static void OpenGraphAction(string typeOfAction, string objectType, string objectPath, string optionalParameters, Action afterPostingAction) {
		Dictionary<string, string> form = new Dictionary<string, string>();
		form[objectType] = objectPath;
		if (!string.IsNullOrEmpty(optionalParameters)) form["parameters"] = optionalParameters;
		FB.API("me/" + typeOfAction, form, result => {
			if (!string.IsNullOrEmpty(result.Error)) DebugManager.Log("Facebook", result.Error);
			if (afterPostingAction != null) afterPostingAction();
		});
	}
}
