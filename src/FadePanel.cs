/*
 * Each frame, disables the renderer while its material's alpha is zero or less and enables it
 * again once alpha is above zero; mMaterial is the renderer's own material instance.
 */
using UnityEngine;

public class FadePanel : MonoBehaviour {
	// Private Members
#region Private Members

	private Renderer	mRenderer	= null;
	private Material	mMaterial	= null;

#endregion

	// Method Region
#region Methods

	// Awake
	void Awake()
	{
		mRenderer = this.GetComponent<Renderer>();
		mMaterial = mRenderer.material;
	}

	// Update
	void Update()
	{
		if( mMaterial.color.a <= 0.0f )
		{
			if( mRenderer.enabled )
			{
				mRenderer.enabled = false;
			}
		}
		else
		{
			if( !mRenderer.enabled )
			{
				mRenderer.enabled = true;
			}
		}
	}
#endregion
}
