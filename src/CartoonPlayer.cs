using UnityEngine;
using System;

/// <summary>
/// Loads a cartoon prefab by name and plays it. The caller's callback runs when the cartoon ends or
/// when a tap or click skips it.
/// </summary>
public class CartoonPlayer : MonoBehaviour {
	// Private Members
#region Private Members

	private Cartoon mCurrentlyPlaying	= null;
	private Cartoon mCurrentCartoon	= null;
	private Action mOnDone						= null;

	private bool mPrevDown						= false;
#endregion

	// Designer
#region Designer

	public bool mDebug					= true;
	public string mCartoonName			= "StartCartoon";
#endregion

	// Method Region
#region Methods
	private static bool mCartoonEnabled = true;
	/// <summary>
	/// Setting this also stores it under "CartoonOn" (1 on, 0 off). Awake reads it back, and on is
	/// the default.
	/// </summary>
	public static bool CartoonEnabled
	{
		get { return mCartoonEnabled; }
		set 
		{ 
			mCartoonEnabled = value;
			PlayerPrefs.SetInt("CartoonOn", mCartoonEnabled ? 1 : 0 );
		}
	}

	// Awake
	void Awake()
	{
		mCartoonEnabled = PlayerPrefs.GetInt("CartoonOn", 1) == 1;
	}

	// Plays a cartoon by passing in a name of a prefab and a delegate.
	public void Play( string resourceName, Action onDone )
	{
		// With cartoons off, the callback still runs at once, so callers can always chain on it.
		if( !CartoonEnabled )
		{
			if( onDone != null )
			{
				onDone();
			}
			return;
		}

		// Load resource.

		mCurrentCartoon = Resources.Load( resourceName, typeof(Cartoon) ) as Cartoon;
		// A missing resource also runs the callback, so the caller's flow continues.
		if( mCurrentCartoon == null )
		{
			DebugManager.Log("Could not find the specified cartoon: " + resourceName);
			if( onDone != null )
			{
				onDone();
			}
			
			return;
		}

		// A touch already held when playback starts counts as old, so it does not skip on the
		// first frame.
		mPrevDown = Input.touchCount > 0;

		// Add delegate.
		mOnDone += onDone;

		// Instantiate
		mCurrentlyPlaying = Instantiate( mCurrentCartoon, Vector3.right * 500.0f, Quaternion.identity ) as Cartoon;		

		// Add our callback.
		mCurrentlyPlaying.mOnDone += CartoonDone;

		// Play.
		mCurrentlyPlaying.Play();
	}


	// Update
	void Update()
	{
		// Only a new press skips: a mouse-down, or touches appearing after a frame with none.
		if( Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && !mPrevDown) )
		{
			CartoonDone();
		}

		mPrevDown = Input.touchCount > 0;
	}

	// CartoonDone.
	void CartoonDone()
	{
		// Remove delegates.
		if( mCurrentlyPlaying != null && mCurrentlyPlaying.mOnDone != null )
		{
			mCurrentlyPlaying.mOnDone -= CartoonDone;
		}

		// Unload cartoons.
		UnloadResources();

		// Call user.
		if( mOnDone != null )
		{
			// The callback is cleared before it runs, so a later CartoonDone cannot run it twice and
			// a cartoon that it plays keeps its own callback.
			Action onDone = mOnDone;
			mOnDone = null;
			onDone();
		}
	}

	// Unload the resources.
	void UnloadResources()
	{
		if( mCurrentlyPlaying != null )
		{
			DestroyImmediate( mCurrentlyPlaying.gameObject );
		}

		Resources.UnloadAsset( mCurrentCartoon );

		mCurrentlyPlaying = null;
		mCurrentCartoon = null;
	}

	// Start
	void Start()
	{
		if( mDebug )
		{
			// In debug mode, mCartoonName plays one second after start.
			Invoke("Begin", 1.0f);
		}	
	}

	// Start overview
	void Begin()
	{
		Play( mCartoonName, WeGotDone);
	}

	// This gets called when the cartoon is done playing.
	void WeGotDone()
	{
		DebugManager.Log(mCartoonName + " got done.");
	}
#endregion
}
