/*
 * Shows the player's avatar as a textured renderer that swaps poses with a spin effect. A scene
 * instance registers itself as a static singleton in Awake, so the static methods work only after
 * that. Initiate must run before Change or ToFinal, since those pick textures from the cloned
 * avatar's pose arrays. Each change first shows a random transition pose and spins fast. When the
 * transition timer runs out, Update puts on the chosen target pose and restores the rotation.
 */
using UnityEngine;

public class AvatarHandler : MonoBehaviour {
	private static AvatarHandler Instance;
	public float mTransitionTime = 0.25f;
	public float mAvatarSpinSpeed = 2f;

	public Renderer mRenderer;
	private Transform mTrans;
	private Avatar mAvatar;
	private float mTransitionTimer;
	private Texture mTargetTexture;
	private bool mToFinal;
	private float mPrevRot;

	private void Awake() {
		Instance = this;
		mTrans = transform;
	}
	
	public static void Hide() {
		Instance.mRenderer.enabled = false;
	}
	
	public static void Initiate(Avatar avatar) {
		Instance.mAvatar = avatar;
		// The passed asset is replaced by a clone, so Initialize and later changes act on the
		// copy, not on the asset.
		Instance.mAvatar = Instantiate(Instance.mAvatar) as Avatar;
		Instance.mAvatar.Initialize();

		if (Instance.mAvatar.mTransitionPose.Length == 0)
			Debug.LogError("The " + typeof(AvatarHandler) + " has no transition poses.");

		if (Instance.mAvatar.mGoodPose.Length == 0)
			Debug.LogError("The " + typeof(AvatarHandler) + " has no good poses.");

		if (Instance.mAvatar.mBadPose.Length == 0)
			Debug.LogError("The " + typeof(AvatarHandler) + " has no bad poses.");

		if (Instance.mAvatar.mFinalPoseGoal.Length == 0)
			Debug.LogError("The " + typeof(AvatarHandler) + " has no final poses.");
		
		Instance.mTransitionTimer = Instance.mTransitionTime;
		Instance.mRenderer.material.mainTexture = Instance.mAvatar.mGoodPose[Random.Range(0, Instance.mAvatar.mGoodPose.Length)];
		Instance.mRenderer.enabled = true;
		
		Change(ResultRating.Good);
	}
	
	public static void Change(ResultRating rating) {
		Instance.LChange(rating);
	}
	
	private void LChange(ResultRating rating) {
		// Ratings at or above Good pick a good pose; every lower rating picks a bad one.
		if (rating >= ResultRating.Good) {
			mTargetTexture = mAvatar.mGoodPose[Random.Range(0, mAvatar.mGoodPose.Length)];
		}
		else {
			mTargetTexture = mAvatar.mBadPose[Random.Range(0, mAvatar.mBadPose.Length)];
		}
		mToFinal = false;
		DoTransition();
	}
	
	public static void ToFinal() {
		Instance.LToFinal();
	}
	
	private void LToFinal() {
		if( PowerBar.IsGoal() )
		{
			mTargetTexture = mAvatar.mFinalPoseGoal[Random.Range(0, mAvatar.mFinalPoseGoal.Length)];
			mToFinal = true;
			DoTransition();
		}
		else
		{
			mTargetTexture = mAvatar.mFinalPoseFail[Random.Range(0, mAvatar.mFinalPoseFail.Length)];
			mToFinal = true;
			DoTransition();
		}
	}
	
	private void DoTransition() {
		mTransitionTimer = 0f;
		// The z angle is kept so that a normal change can resume the idle spin from where it was.
		mPrevRot = mTrans.eulerAngles.z;
		mRenderer.material.mainTexture = mAvatar.mTransitionPose[Random.Range(0, mAvatar.mTransitionPose.Length)];
	}
	
	private void Update() {
		if (mTransitionTimer >= mTransitionTime) {
			mTrans.eulerAngles += Vector3.back * mAvatarSpinSpeed * Time.deltaTime;
		}
		else {
			// During a transition the avatar spins at a fixed 1280 degrees per second; with the
			// default 0.25 s that is about 320 degrees.
			mTrans.eulerAngles += Vector3.back * 1280f * Time.deltaTime;
			mTransitionTimer += Time.deltaTime;
			if (mTransitionTimer >= mTransitionTime) {
				mRenderer.material.mainTexture = mTargetTexture;
				// Final poses end upright at zero rotation; other poses return to the angle saved
				// when the transition began.
				if (mToFinal) {
					mTrans.eulerAngles = Vector3.zero;
				}
				else {
					mTrans.eulerAngles = Vector3.forward * mPrevRot;
				}
			}
		}
	}
}
