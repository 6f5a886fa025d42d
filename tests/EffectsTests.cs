/*
 * Checks cartoon playback and several small effect scripts. Each test builds its objects in
 * Engine.Asset or Engine.Scene callbacks and advances time with Engine.Frame and Engine.Run. It
 * then reads positions, active flags, progress values and callback counts. Cartoons play from a
 * registered asset, so the test reaches the copy being played through Probe.Last and not through
 * the objects built in the asset callback.
 */
using UnityEngine;
using Xunit;

public class EffectsTests
{
	/// <summary>An action of the cartoon that remembers its copy and the last progress it was given.</summary>
	public class Probe : PSAnimationAction
	{
		/// <summary>
		/// Set in Awake, so it holds the probe created last, which after Play is the one inside the
		/// copy being played.
		/// </summary>
		public static Probe Last;
		public float mProgress;
		private void Awake() { Last = this; }
		/// <summary>
		/// Keeps the last progress value so the test can check how far the animation got.
		/// </summary>
		public override void AnimationUpdate(float time) { mProgress = time; }
	}

	/// <summary>
	/// Builds an animation with a single speed segment starting at time 0, so progress grows at one
	/// steady rate over the given length.
	/// </summary>
	private static PSAnimation Animation(string name, Transform parent, float length, float speed) {
		PSAnimation animation = Scenes.Add<PSAnimation>(name, parent);
		animation.mLength = length;
		animation.mPlaySpeeds = new[] { new PSAnimationSpeed { mStart = 0f, mPlaySpeed = speed } };
		return animation;
	}

	[Fact]
	public void CartoonsPlayTheirAnimationsInTurnAndEndOrSkipToTheCallback() {
		Host.Start();
		Engine.Asset("StartCartoon", () => {
			Cartoon cartoon = Scenes.Add<Cartoon>("StartCartoon");
			PSAnimation walk = Animation("Walk", cartoon.transform, 1f, 1f);
			PSMovement move = Scenes.Add<PSMovement>("Figure", walk.transform);
			// The figure moves from x 0 to x 10 over the walk's 1 s, so halfway through it stands
			// near 5.
			move.mMovement = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 10f));
			PSEnabled sign = Scenes.Add<PSEnabled>("Sign", walk.transform);
			sign.mInactiveTime = 0.5f;
			walk.mActions = new PSAnimationAction[] { move, sign };
			PSAnimation zoom = Animation("Zoom", cartoon.transform, 0.5f, 2f);
			zoom.mActions = new PSAnimationAction[] { zoom.gameObject.AddComponent<Probe>(), Scenes.Add<ParticleSystem>("Dust", zoom.transform).gameObject.AddComponent<PSParticleSpeed>() };
			cartoon.mAnimations = new[] { walk, zoom };
			return cartoon.gameObject;
		});
		CartoonPlayer player = null;
		Engine.Scene(() => {
			player = Scenes.Add<CartoonPlayer>("CartoonPlayer");
			player.mDebug = false;
		});
		int done = 0;

		player.Play("StartCartoon", () => done++);
		Probe zoomed = Probe.Last;
		// The zoom probe sits on the zoom object, whose parent is the cartoon root, so this finds
		// the Cartoon of the copy being played.
		Cartoon copy = zoomed.transform.parent.GetComponent<Cartoon>();
		Engine.Run(0.5f);
		// After 0.5 s of the 1 s walk the figure is between 4 and 5; the range allows for frame
		// steps.
		Assert.InRange(copy.mAnimations[0].mActions[0].transform.localPosition.x, 4f, 5f);
		Assert.True(copy.mAnimations[0].mActions[1].gameObject.activeSelf);
		Engine.Run(0.6f);
		// By 1.1 s the sign has been switched off, but the zoom has not finished, so the callback
		// has not run yet.
		Assert.False(copy.mAnimations[0].mActions[1].gameObject.activeSelf);
		Assert.Equal(0, done);
		Engine.Run(0.6f);
		// By 1.7 s the zoom is complete. Progress is 1, its particles play at the zoom's speed of
		// 2, the callback has run once, and the copy is destroyed, which the Object == operator
		// reports as null.
		Assert.Equal(1f, zoomed.mProgress);
		Assert.Equal(2f, copy.mAnimations[1].mActions[1].particleSystem.playbackSpeed);
		Assert.Equal(1, done);
		Assert.True(copy == null);

		// A skipped cartoon whose callback plays the next one: that one keeps its own callback.
		player.Play("StartCartoon", () => { done++; player.Play("StartCartoon", () => done++); });
		copy = Probe.Last.transform.parent.GetComponent<Cartoon>();
		// A press followed by a frame skips the running cartoon straight to its callback.
		Engine.Press(Vector3.zero);
		Engine.Frame();
		Assert.Equal(2, done);
		Assert.True(copy == null);
		Engine.Press(Vector3.zero);
		Engine.Frame();
		Assert.Equal(3, done);

		Engine.Asset("SpeedCartoon", () => {
			Cartoon cartoon = Scenes.Add<Cartoon>("SpeedCartoon");
			PSAnimation kick = Animation("Kick", cartoon.transform, 2f, 1f);
			kick.mPlaySpeeds = new[] { kick.mPlaySpeeds[0], new PSAnimationSpeed { mStart = 1f, mPlaySpeed = 2f } };
			kick.mActions = new PSAnimationAction[] { kick.gameObject.AddComponent<Probe>(), Scenes.Add<ParticleSystem>("Ball", kick.transform).gameObject.AddComponent<PSParticleSpeed>() };
			cartoon.mAnimations = new[] { kick };
			return cartoon.gameObject;
		});
		player.Play("SpeedCartoon", () => done++);
		Probe kicked = Probe.Last;
		Engine.Frame();
		// 1 s at speed 1 and 1 s at speed 2 weigh 1 and 2 of 3: a third done after 1 s, two thirds after 1.5 s.
		Engine.Run(1f, 0.25f);
		Assert.Equal(1f / 3f, kicked.mProgress, 5);
		// After 1 s the second speed segment is in effect, and the particle speed follows it.
		Assert.Equal(2f, kicked.GetComponent<PSAnimation>().mActions[1].particleSystem.playbackSpeed);
		Engine.Run(0.5f, 0.25f);
		Assert.Equal(2f / 3f, kicked.mProgress, 5);
		// At 2 s all three weighted units are done, so the kick ends and its callback runs.
		Engine.Run(0.5f, 0.25f);
		Assert.Equal(4, done);

		// A cartoon name with no asset and a disabled player both still run the callback, taking
		// done from 4 to 6.
		player.Play("NoSuchCartoon", () => done++);
		CartoonPlayer.CartoonEnabled = false;
		player.Play("StartCartoon", () => done++);
		Assert.Equal(6, done);
	}

	[Fact]
	public void EffectsShakeJiggleFadeAndDriveTheirParticlesAndCameras() {
		Host.Start();
		CameraController shaken = null;
		Jiggle jiggle = null;
		Renderer fade = null;
		ParticleSystem onEnable = null, speed = null, played = null;
		Camera own = null, other = null;
		MakeWidthHeightAnimatable animatable = null;
		PlayParticleEffect player = null;
		Engine.Scene(() => {
			shaken = Scenes.Add<CameraController>("Camera");
			shaken.transform.position = new Vector3(0f, 0f, -10f);
			jiggle = Scenes.Add<Jiggle>("Jiggle");
			jiggle.transform.position = new Vector3(5f, 5f, 0f);
			fade = Scenes.Add<MeshRenderer>("Fade");
			fade.material.color = new Color(1f, 1f, 1f, 0f);
			fade.gameObject.AddComponent<FadePanel>();
			onEnable = Scenes.Add<ParticleSystem>("OnEnable");
			onEnable.gameObject.AddComponent<ParticleOnEnable>();
			speed = Scenes.Add<ParticleSystem>("Speed");
			speed.gameObject.AddComponent<ParticlePlaybackSpeed>().mPlayBackSpeed = 0.5f;
			played = Scenes.Add<ParticleSystem>("Played");
			player = Scenes.Add<PlayParticleEffect>("Player");
			player.mParticleEffect = played;
			own = Scenes.Add<Camera>("Own");
			other = Scenes.Add<Camera>("Other");
			own.gameObject.AddComponent<DisableOnEnable>().mObjectToDisable = other.gameObject;
			animatable = Scenes.Add<MakeWidthHeightAnimatable>("Animatable");
			animatable.sprite = animatable.gameObject.AddComponent<SpriteRoot>();
			animatable.mAnimateColor = Color.red;
		});

		// The asserts keep the offset within 0.5 and expect the camera back in place after 0.3 s,
		// longer than the 0.2 passed here.
		CameraController.Shake(0.5f, 0.2f);
		// The width is set before the first frame to check that the animatable copies it into the
		// sprite's calculated size.
		animatable.sprite.width = 4f;
		Engine.Frame();
		Vector3 offset = shaken.transform.position - new Vector3(0f, 0f, -10f);
		// The shake moves the camera sideways only; its z stays at -10.
		Assert.True(offset != Vector3.zero && Mathf.Abs(offset.x) <= 0.5f && offset.z == 0f);
		// Zero alpha leaves the fade renderer disabled; once the color turns opaque white below,
		// one frame enables it again.
		Assert.False(fade.enabled);
		Assert.Equal(0.5f, speed.playbackSpeed);
		// DisableOnEnable on the own camera has switched the other camera off.
		Assert.False(other.enabled);
		Assert.Equal(4f, animatable.sprite.calculatedSize.x);
		Assert.True(animatable.sprite.Color == Color.red);
		Engine.Run(0.3f);
		Assert.Equal(new Vector3(0f, 0f, -10f), shaken.transform.position);
		Assert.True(jiggle.transform.position != new Vector3(5f, 5f, 0f));
		// The jiggle moves the object but keeps it within 0.2 of x 5.
		Assert.InRange(jiggle.transform.position.x, 4.8f, 5.2f);

		fade.material.color = Color.white;
		// The Play message reaches PlayParticleEffect, which starts the particle system it was
		// given.
		player.SendMessage("Play");
		Engine.Frame();
		Assert.True(fade.enabled && onEnable.isPlaying && played.isPlaying);
	}

	[Fact]
	public void TutorialBarFillsTowardItsTargetAndStartsOverAfterIt() {
		Host.Start();
		TutorialPowerBar bar = null;
		Engine.Scene(() => {
			bar = Scenes.Add<TutorialPowerBar>("TutorialBar");
			bar.mBar = Scenes.Add<UIProgressBar>("Bar", bar.transform);
			bar.mBar.width = 10f;
			bar.mTargetIndicator = Scenes.Add<MeshRenderer>("Target", bar.transform).gameObject;
			bar.mNotGoalIndicator = Scenes.Add<MeshRenderer>("NotGoal", bar.transform);
			bar.mGoalIndicator = Scenes.Add<MeshRenderer>("Goal", bar.transform);
			bar.mScaleSpeed = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f));
			bar.mScaleTime = 0.5f;
			// Each IncreaseBar call adds 0.5, so two calls fill the bar and a third starts over at
			// 0.5.
			bar.mIncreasePerCall = 0.5f;
			bar.gameObject.AddComponent<TutorialPowerBarProxy>().mTutorialPowerBar = bar;
		});
		Assert.Equal(5f, bar.mTargetIndicator.transform.position.x);

		bar.SendMessage("IncreaseBar");
		// Each run lasts longer than the mScaleTime of 0.5, so the bar has reached its new value
		// before it is read.
		Engine.Run(0.6f);
		Assert.Equal(0.5f, bar.mBar.Value);
		Assert.True(bar.mNotGoalIndicator.enabled && !bar.mGoalIndicator.enabled);
		bar.SendMessage("IncreaseBar");
		Engine.Run(0.7f);
		Assert.Equal(1f, bar.mBar.Value);
		Assert.True(bar.mGoalIndicator.enabled && !bar.mNotGoalIndicator.enabled);
		// Reaching the goal scales the target indicator up; the third call puts its scale back to
		// 1.
		Assert.True(bar.mTargetIndicator.transform.localScale.x > 1f);

		bar.SendMessage("IncreaseBar");
		Engine.Run(0.6f);
		Assert.Equal(0.5f, bar.mBar.Value);
		Assert.True(bar.mNotGoalIndicator.enabled);
		Assert.Equal(1f, bar.mTargetIndicator.transform.localScale.x);
	}
}
