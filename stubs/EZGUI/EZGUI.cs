// Stand-in for the EZ GUI library (not the library itself): the controls, texts, sprites and lists
// that the game's scripts call. The host delivers a press or tap through OnInput.
using System.Collections.Generic;
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { PRESS, TAP }

	public INPUT_EVENT evt;
	public AutoSpriteControlBase targetObj;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class SpriteRoot : MonoBehaviour
{
	public float width;
	public float height;
	public Color color = Color.white;

	/// <summary>The size the sprite's mesh was last built with.</summary>
	public Vector2 calculatedSize { get; private set; }

	public Color Color { get { return color; } set { color = value; } }

	public void CalcSize() { calculatedSize = new Vector2(width, height); }
}

public class AutoSpriteControlBase : SpriteRoot
{
	private EZInputDelegate mInputDelegates;

	public bool clipped = true;

	public void AddInputDelegate(EZInputDelegate del) { mInputDelegates += del; }

	public void Unclip() { clipped = false; }

	/// <summary>Called by the host to deliver an input event to this control's delegates.</summary>
	public virtual void OnInput(ref POINTER_INFO ptr) {
		ptr.targetObj = this;
		if (mInputDelegates != null) mInputDelegates(ref ptr);
	}
}

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = string.Empty;

	public CONTROL_STATE controlState { get; private set; }

	public void SetControlState(CONTROL_STATE state) { controlState = state; }

	/// <summary>A tap also invokes methodToInvoke on scriptWithMethodToInvoke.</summary>
	public override void OnInput(ref POINTER_INFO ptr) {
		base.OnInput(ref ptr);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			controlState = CONTROL_STATE.ACTIVE;
			if (scriptWithMethodToInvoke != null && methodToInvoke.Length > 0) scriptWithMethodToInvoke.SendMessage(methodToInvoke);
		}
	}
}

public class UIProgressBar : AutoSpriteControlBase
{
	public float Value;
}

public class UISlider : AutoSpriteControlBase
{
	public float Value;
}

public class SpriteText : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;

	public string Text { get { return text; } set { text = value; } }
	public Color Color { get { return color; } set { color = value; } }
}

public interface IUIListObject
{
	int Index { get; set; }
	GameObject gameObject { get; }
}

public class UIListItemContainer : MonoBehaviour, IUIListObject
{
	public int Index { get; set; }

	/// <summary>The controls found by the last ScanChildren.</summary>
	public AutoSpriteControlBase[] controls = new AutoSpriteControlBase[0];

	public void ScanChildren() { controls = GetComponentsInChildren<AutoSpriteControlBase>(); }
}

/// <summary>A horizontal list: item i sits (i - snapped) * viewableArea.x from the list's origin.</summary>
public class UIScrollList : MonoBehaviour
{
	public GameObject[] sceneItems;
	public Vector2 viewableArea = new Vector2(1f, 1f);

	private readonly List<IUIListObject> mItems = new List<IUIListObject>();

	public IUIListObject SnappedItem { get; private set; }
	public IUIListObject SelectedItem { get; private set; }

	public void AddItem(GameObject item) {
		IUIListObject entry = item.GetComponent<IUIListObject>() ?? item.AddComponent<UIListItemContainer>();
		entry.Index = mItems.Count;
		item.transform.parent = transform;
		mItems.Add(entry);
		RepositionItems();
	}

	public void ClearList(bool destroy) {
		if (destroy) foreach (IUIListObject item in mItems) Destroy(item.gameObject);
		mItems.Clear();
		SnappedItem = null;
		SelectedItem = null;
	}

	public void SetSelectedItem(int index) {
		if (index >= 0 && index < mItems.Count) SelectedItem = mItems[index];
	}

	/// <summary>
	/// scrollTime is ignored in this stub and the list jumps to the item at once, unlike EZ GUI,
	/// which scrolls there over that many seconds; the index overload below passes it through just
	/// as unused.
	/// </summary>
	public void ScrollToItem(IUIListObject item, float scrollTime) {
		if (!mItems.Contains(item)) return;
		SnappedItem = item;
		RepositionItems();
	}

	public void ScrollToItem(int index, float scrollTime) {
		if (index >= 0 && index < mItems.Count) ScrollToItem(mItems[index], scrollTime);
	}

	public void RepositionItems() {
		int snapped = SnappedItem == null ? 0 : SnappedItem.Index;
		foreach (IUIListObject item in mItems) {
			item.gameObject.transform.localPosition = new Vector3((item.Index - snapped) * viewableArea.x, 0f, 0f);
		}
	}
}
