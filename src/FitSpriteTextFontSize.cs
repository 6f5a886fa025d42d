using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shrinks the SpriteText beside it so that a text of more than mMaxCharacters still fits.
/// </summary>
public class FitSpriteTextFontSize : MonoBehaviour {
	private static readonly List<FitSpriteTextFontSize> mFits = new List<FitSpriteTextFontSize>();

	public int mMaxCharacters = 20;

	private Vector3 mScale;

	private void Awake() {
		mScale = transform.localScale;
		mFits.Add(this);
		Fit();
	}

	public static void FitAllTexts() {
		mFits.RemoveAll(f => f == null);
		foreach (FitSpriteTextFontSize fit in mFits) fit.Fit();
	}

	private void Fit() {
		int length = GetComponent<SpriteText>().Text.Length;
		transform.localScale = mScale * Mathf.Min(1f, (float)mMaxCharacters / Mathf.Max(1, length));
	}
}
