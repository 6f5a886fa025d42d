/*
 * Holds one player figure's pose names and, once Initialize runs, the textures loaded from
 * Resources under those names.
 */
using UnityEngine;

/// <summary>
/// The poses of one player's figure, named in the inspector and loaded from Resources by Initialize.
/// </summary>
public class Avatar : MonoBehaviour {
	public string[] mTransitionPoseNames;
	public string[] mGoodPoseNames;
	public string[] mBadPoseNames;
	public string[] mFinalPoseGoalNames;
	public string[] mFinalPoseFailNames;

	/// <summary>
	/// Filled only at run time; null until Initialize is called.
	/// </summary>
	[System.NonSerialized] public Texture[] mTransitionPose;
	[System.NonSerialized] public Texture[] mGoodPose;
	[System.NonSerialized] public Texture[] mBadPose;
	[System.NonSerialized] public Texture[] mFinalPoseGoal;
	[System.NonSerialized] public Texture[] mFinalPoseFail;

	public void Initialize() {
		mTransitionPose = Load(mTransitionPoseNames);
		mGoodPose = Load(mGoodPoseNames);
		mBadPose = Load(mBadPoseNames);
		mFinalPoseGoal = Load(mFinalPoseGoalNames);
		mFinalPoseFail = Load(mFinalPoseFailNames);
	}

	/// <summary>
	/// A name Resources cannot load as a Texture leaves null at its index, so textures keep their
	/// names' positions.
	/// </summary>
	private static Texture[] Load(string[] names) {
		Texture[] textures = new Texture[names.Length];
		for (int i = 0; i < names.Length; ++i) {
			textures[i] = Resources.Load(names[i]) as Texture;
		}
		return textures;
	}
}
