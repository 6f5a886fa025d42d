using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the language text of mTag on the SpriteText beside it, again after each language change.
/// </summary>
public class TextGetTag : MonoBehaviour {
	private static readonly List<TextGetTag> mTags = new List<TextGetTag>();

	public string mTag;

	private void Awake() {
		mTags.Add(this);
	}

	private void OnEnable() {
		UpdateText();
	}

	public static void UpdateAllTexts() {
		mTags.RemoveAll(t => t == null);
		foreach (TextGetTag tag in mTags) tag.UpdateText();
	}

	private void UpdateText() {
		GetComponent<SpriteText>().Text = NeoLanguageManager.Get(mTag);
	}
}
