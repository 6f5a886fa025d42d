using System;
using UnityEngine;

/// <summary>
/// A popup that asks for a choice between A and B and runs the action of the chosen one.
/// </summary>
public class ChoicePopups : MonoBehaviour {
	private static ChoicePopups Instance;

	[Serializable]
	public class ChoicePopupRequest {
		public string Title;
		public string Text;
		public bool Small;
		public bool UseSymbols;
		public Action A_Choice;
		public Action B_Choice;
	}

	public Popup mPopup;
	public Popup mSmallPopup;
	public SpriteText mTitle;
	public SpriteText mText;
	/// <summary>Shown for symbol buttons, hidden for word buttons.</summary>
	public GameObject mSymbols;
	public GameObject mWords;

	private ChoicePopupRequest mRequest;
	private Popup mShown;

	private void Awake() {
		Instance = this;
	}

	public static void RequestPopup(ChoicePopupRequest request) {
		Instance.mRequest = request;
		Instance.mShown = request.Small ? Instance.mSmallPopup : Instance.mPopup;
		Instance.mTitle.Text = request.Title;
		Instance.mText.Text = request.Text;
		Instance.mSymbols.SetActive(request.UseSymbols);
		Instance.mWords.SetActive(!request.UseSymbols);
		PopupManager.PolitePopup(Instance.mShown);
	}

	public static void ChooseA() {
		Instance.Choose(Instance.mRequest.A_Choice);
	}

	public static void ChooseB() {
		Instance.Choose(Instance.mRequest.B_Choice);
	}

	private void Choose(Action choice) {
		mShown.Deactivate();
		if (choice != null) choice();
	}
}
