/*
 * In Awake, loads from Resources the texture named at the LastUsedPlayer index (0 if unset) and
 * puts it on this renderer's material.
 */
using UnityEngine;

public class SwitchPlayerTexture : MonoBehaviour {
	// Designer
#region Designer
	public string[] mTextureNames;
#endregion

	// Method Region
#region Methods

	// Awake
	void Awake()
	{
		int player = PlayerPrefs.GetInt("LastUsedPlayer");
		this.renderer.material.mainTexture = Resources.Load(mTextureNames[player] ) as Texture;
	}
#endregion
}
