using System.Collections.Generic;

/// <summary>
/// Shows one popup at a time. A popup asked for while another is open waits, and the waiting one
/// with the highest priority shows when the open one closes.
/// </summary>
public class PopupManager
{
	private static Popup mOpen;
	private static readonly List<KeyValuePair<int, Popup>> mWaiting = new List<KeyValuePair<int, Popup>>();

	public static void PolitePopup(Popup popup) {
		PolitePopup(popup, 0);
	}

	public static void PolitePopup(Popup popup, int priority) {
		if (mOpen != null && mOpen.mGO.activeSelf && mOpen != popup) {
			mWaiting.Add(new KeyValuePair<int, Popup>(priority, popup));
			return;
		}
		mOpen = popup;
		popup.mGO.SetActive(true);
	}

	public static void Closed(Popup popup) {
		if (mOpen != popup) return;
		mOpen = null;
		mWaiting.RemoveAll(w => w.Value == null);
		if (mWaiting.Count == 0) return;
		int next = 0;
		for (int i = 1; i < mWaiting.Count; ++i) {
			if (mWaiting[i].Key > mWaiting[next].Key) next = i;
		}
		Popup popupToShow = mWaiting[next].Value;
		mWaiting.RemoveAt(next);
		PolitePopup(popupToShow);
	}
}
