/*
 * Runs a tutorial power bar: each IncreasePower call raises the target power by mIncreasePerCall,
 * and Update moves the shown value toward it. Once the shown value reaches mTargetPower, the goal
 * renderer replaces the not-goal one and the target indicator pulses in scale and color along
 * mScaleSpeed; falling below resets the indicator.
 */
using UnityEngine;

public class TutorialPowerBar : MonoBehaviour {
	// Designer
#region Designer
	public UIProgressBar mBar			= null;
	public GameObject mTargetIndicator	= null;
	public Renderer mNotGoalIndicator	= null;
	public Renderer mGoalIndicator		= null;

	public AnimationCurve mScaleSpeed	= null;

	public float mIncreasePerCall		= 0.07f;
	public float mScaling				= 1.5f;
	public Color mTargetColor			= Color.yellow;

	public float mTargetPower			= 1.0f;
	public float mScaleTime				= 0.0f;

	public SoundEffect mFireModeSFX		= null;
	public ParticleSystem mParticleEffect = null;
#endregion

	// Private Members
#region Private Members
	private Transform mTrans			= null;
	private Vector3 mOriginalScale		= Vector3.one;
	private Vector3 mTargetScale		= Vector3.one;
	private Color mOriginalColor		= Color.black;
	private float mScaleTimer			= 0.0f;
	private float lerp					= 0.0f;
	private bool mTargetReached			= false;
	private float mToPower				= 0.0f;
	private float mCurrentDisplayPower  = 0.0f;
#endregion

	// Awake
	void Awake()
	{
		mBar.Value = 0.0f;

		mOriginalScale = mTargetIndicator.transform.localScale;
		mTargetScale = mOriginalScale * mScaling;
		mOriginalColor = mTargetIndicator.renderer.material.color;
		mScaleTimer = 0.0f;

		// Position target indicator.
		float pos = mBar.transform.position.x - mBar.width / 2.0f;

		// Puts the indicator at mTargetPower along the bar: width 100 centered at x 0 with power 1
		// gives x 50, the right edge, and 0.5 gives the center.
		pos += (mBar.width * mTargetPower);
		mTargetIndicator.transform.position = new Vector3(pos, mBar.transform.position.y, mBar.transform.position.z - 1.0f);
	}

	// Update
	void Update()
	{
		if( !Mathf.Approximately(mCurrentDisplayPower, mToPower) )
		{
			// MoveTowards by deltaTime fills at one bar unit per second, so a 0.07 step takes 0.07
			// seconds.
			mCurrentDisplayPower = Mathf.MoveTowards(mCurrentDisplayPower, mToPower, Time.deltaTime);
			mBar.Value = mCurrentDisplayPower;
		}
		mTargetReached = mCurrentDisplayPower >= mTargetPower;
		if( mGoalIndicator.enabled != mTargetReached )
		{
			mGoalIndicator.enabled = mTargetReached;
		}
		if( mNotGoalIndicator.enabled == mTargetReached )
		{
			mNotGoalIndicator.enabled = !mTargetReached;
		}
		if( mTargetReached )
		{
			//Tweak the scale of the target indicator
			if( mScaleTimer < mScaleTime )
			{
				// lerp comes from mScaleSpeed at the elapsed time; when mScaleTimer reaches
				// mScaleTime it restarts at 0, so the pulse repeats while the target stays
				// reached, and with the default mScaleTime of 0 this branch never runs.
				mScaleTimer += Time.deltaTime;
				lerp = mScaleSpeed.Evaluate(mScaleTimer);
				mTargetIndicator.transform.localScale = Vector3.Lerp( mOriginalScale , mTargetScale , lerp);
				mTargetIndicator.renderer.material.color = Color.Lerp( mOriginalColor , mTargetColor , lerp);
			}
			else if( mScaleTimer >= mScaleTime )
			{
				mScaleTimer = 0.0f;
			}
		}
		else
		{
			if( mScaleTimer > 0.0f )
			{
				// Runs once after a pulse, since the timer is nonzero only then, and puts the
				// indicator back to its original scale and color.
				mScaleTimer = 0.0f;
				mTargetIndicator.transform.localScale = mOriginalScale;
				mTargetIndicator.renderer.material.color = mOriginalColor;
			}
		}
	}
	
	// Increases the power of the tutorial bar
	public void IncreasePower()
	{
		if( mCurrentDisplayPower >= mTargetPower )
		{
			// A call after the target was reached starts again from zero, so a full bar empties at
			// once before the next step.
			mCurrentDisplayPower = 0.0f;
			mToPower = 0.0f ;
		}
		mToPower += mIncreasePerCall;
	}
}
