using System;
using UnityEngine;

/// <summary>
/// A popup with a title and a text, or a small one with the text alone.
/// </summary>
public class TextScrollPopups : MonoBehaviour {
	private static TextScrollPopups Instance;

	[Serializable]
	public class ScrollTextPopupRequest {
		public string Title;
		public string Text;
		public bool Small;
	}

	public Popup mPopup;
	public SpriteText mTitle;
	public SpriteText mText;
	public Popup mSmallPopup;
	public SpriteText mSmallText;

	private void Awake() {
		Instance = this;
	}

	public static void RequestPopup(ScrollTextPopupRequest request) {
		if (request.Small) {
			Instance.mSmallText.Text = request.Text;
			PopupManager.PolitePopup(Instance.mSmallPopup);
			return;
		}
		Instance.mTitle.Text = request.Title;
		Instance.mText.Text = request.Text;
		PopupManager.PolitePopup(Instance.mPopup);
	}

	/// <summary>
	/// With isKey the text is the language text of that key.
	/// </summary>
	public static void LaunchSmallPopup(string text, bool isKey) {
		ScrollTextPopupRequest request = new ScrollTextPopupRequest();
		request.Small = true;
		request.Text = isKey ? NeoLanguageManager.Get(text) : text;
		RequestPopup(request);
	}
}
