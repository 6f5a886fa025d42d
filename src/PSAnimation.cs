/*
 * Drives a timeline of PSAnimationAction components. Play checks the length and speed list, then
 * builds a TimeCurve that maps normalized wall time to accumulated animation time, where each
 * PSAnimationSpeed entry scales time from its mStart at its mPlaySpeed. From the second frame
 * after Play, Update advances normalized time, hands the current speed to every action, maps the
 * time through the curve and gives each action's AnimationUpdate the clamped fraction of total
 * animation time. At 1 it stops and calls mOnDone.
 */
using UnityEngine;
using System;


/// <summary>
/// One speed segment: from mStart seconds into mLength it plays at mPlaySpeed until the next
/// entry's start.
/// </summary>
[System.Serializable]
public class PSAnimationSpeed
{
	public float mStart;
	public float mPlaySpeed = 1.0f;
}

public class PSAnimation : MonoBehaviour
{
	public string mName;

	public PSAnimationSpeed[] mPlaySpeeds;
	public PSAnimationAction[] mActions;

	public Action mOnDone;

	// Default
	public float mLength = 1.0f;

	private float mTime				= 0.0f;
	private float mAnimationTime	= 0.0f;
	private float mFullAnimationTime = 0.0f;
	private bool mIsPlaying			= false;
	private float time				= 0.0f;
	private bool mFirstFrame		= true;


	public TimeCurve mCalcedCurve;

	// Public
#region Public

	public void Play()
	{
		// Both early exits end the animation at once, calling mOnDone when it is set.
		if( Mathf.Approximately(mLength, 0.0f) )
		{
			// Checked first because both Play and Update divide by mLength.
			Debug.LogError("This animation has a length of 0! Oh no.");
			if( mOnDone != null ) mOnDone();
			return;
		}

		// The sums below read the last entry, so an empty list would index out of range.
		if( mPlaySpeeds.Length == 0 )
		{
			Debug.LogError("This animation has no play speeds.");
			if( mOnDone != null ) mOnDone();
			return;
		}

		mIsPlaying = true;
		mFirstFrame = true;
		mAnimationTime = 0.0f;
		mTime = 0.0f;
		mFullAnimationTime = 0.0f;

		// Sums each segment's length times its speed; for example, mLength 2 with entries (start
		// 0, speed 1) and (start 1, speed 2) gives 1*1 + 1*2 = 3.
		for(int a = 0;a < mPlaySpeeds.Length-1;a++)
		{
			mFullAnimationTime += (mPlaySpeeds[a+1].mStart - mPlaySpeeds[a].mStart) * mPlaySpeeds[a].mPlaySpeed;
		}

		mFullAnimationTime += (mLength - mPlaySpeeds[mPlaySpeeds.Length-1].mStart) * mPlaySpeeds[mPlaySpeeds.Length-1].mPlaySpeed;


		// Holds the start point, one point per later entry at its start's fraction of mLength, and
		// the end point, Length + 1 in all. The example gives (0,0), (0.5,1) and (1.0,3).
		mCalcedCurve = new TimeCurve( 1 + mPlaySpeeds.Length );
		mCalcedCurve.AddPoint(0, 0.0f);

		float v = 0;
		// v builds up the same sum as mFullAnimationTime, up to each entry's start.
		for(int a = 1;a < mPlaySpeeds.Length;a++)
		{		
			float l = mPlaySpeeds[a].mStart - mPlaySpeeds[a-1].mStart;

			v += mPlaySpeeds[a-1].mPlaySpeed * l;

			mCalcedCurve.AddPoint( mPlaySpeeds[a].mStart / mLength, v);
		}

		{
			float l = mLength - mPlaySpeeds[mPlaySpeeds.Length-1].mStart;
			v += mPlaySpeeds[mPlaySpeeds.Length-1].mPlaySpeed * l;
		}
		
		// The end value equals mFullAnimationTime, so the fraction reaches 1 when mTime reaches 1.
		mCalcedCurve.AddPoint( 1.0f, v);
	}

	// Stop the animation.
	public void Stop()
	{

	}
#endregion

	void Update()
	{
		if(!mIsPlaying)
		{
			return;
		}

		// Hack to prevent the animation starting into a funny state.
		if( mFirstFrame )
		{
			mFirstFrame = false;
			return;
		}

		mTime += (Time.deltaTime / mLength);

		UpdateSpeeds();

		UpdateTime();

	// Clamped so a frame that overshoots the end passes exactly 1, which also ends playback below.
	time = Mathf.Clamp01(mAnimationTime / mFullAnimationTime);

		// Update animation time.
		for(int a = 0;a < mActions.Length ; a++)
		{
			mActions[a].AnimationUpdate(time);
		}

		if( time >= 1.0f )
		{
			mIsPlaying = false;
			if( mOnDone != null )
			{
				mOnDone();
			}
		}
	}

	private void UpdateTime()
	{
	    mAnimationTime = mCalcedCurve.Evaluate(mTime);
	}

	private void UpdateSpeeds()
	{
		// Walks back from the last entry and applies the first whose start fraction is at or
		// before mTime, so the latest started segment wins.
		for(int a = mPlaySpeeds.Length-1 ; a >= 0 ; a--)
		{
			if( mPlaySpeeds[a].mStart / mLength <= mTime )
			{
				for(int s = 0;s < mActions.Length;s++)
				{
					mActions[s].SetCurrentSpeed(mPlaySpeeds[a].mPlaySpeed);
				}
				break;
			}
		}
	}
}

/// <summary>
/// Fixed-size list of (time, value) points, filled in order by AddPoint and read by
/// piecewise-linear interpolation.
/// </summary>
public class TimeCurve
{
	public TimeCurve(int length)
	{
		mPoints = new TimePoint[length];
	}

	public void AddPoint(float time, float value)
	{
		// mNext is never reset, so AddPoint beyond the constructor length throws
		// IndexOutOfRangeException.
		mPoints[mNext++] = new TimePoint( time, value );
	}

	// Evaluate the time
	public float Evaluate(float time)
	{
		int pos = 0;

		// Finds the segment whose [start, next start) holds time; if none does, pos ends at
		// Length-1.
		for(pos = 0 ; pos < mPoints.Length-1 ; ++pos)
		{
			if(time >= mPoints[pos].mTime && time < mPoints[pos+1].mTime)
			{
				break;
			}
		}

		if( pos < 0 )
		{
			return 0.0f;
		}

		// Times at or past the last point, and times before the first, fall through the loop and
		// return the last value.
		if( pos >= mPoints.Length-1 )
		{
			return mPoints[mPoints.Length-1].mValue;
		}

		// With points (0.5,1) and (1.0,3), time 0.75 gives calc 0.5 and value 2.
		float calc = ((time - mPoints[pos].mTime) / (mPoints[pos+1].mTime - mPoints[pos].mTime));

		return Mathf.Lerp(mPoints[pos].mValue, mPoints[pos+1].mValue, calc);
	}

	private TimePoint[] mPoints;
	private int mNext;
}

/// <summary>
/// Pair of normalized time and value for TimeCurve, set only by its constructor.
/// </summary>
public class TimePoint
{
	public TimePoint(float time, float value)
	{
		mTime = time; mValue = value;
	}

	public float mTime { get; private set; }
	public float mValue { get; private set; }

}
