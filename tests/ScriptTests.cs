/*
 * Exercises the game scripts one at a time on the stub engine: each test builds a small scene,
 * plays frames through Player.Frame and checks positions, velocities, flags and captured console
 * text. The constructor empties the scene before every test, but Time.time is never reset, so
 * expectations count frames from the test's own start, each frame being 0.02 seconds. Helpers
 * build bodies, tracks and the arrow menu, and Capture redirects console output so Debug.Log
 * lines, gizmo rays and audio calls can be compared as text.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	public ScriptTests()
	{
		// Destroys every object left by the previous test; destroyed components still waiting in
		// Player.added are dropped on the next frame without being called.
		Application.LoadLevel(0);
		// Also sets held keys to none, so a key named in a test's first frame counts as newly
		// pressed.
		Player.Frame("");
	}

	static void Play(int frames, string held = "")
	{
		for (int i = 0; i < frames; i++)
			Player.Frame(held);
	}

	static StringWriter Capture()
	{
		StringWriter output = new StringWriter();
		// From here on Debug.Log, Gizmos.DrawRay and the audio calls write into the returned
		// writer instead of the console.
		Console.SetOut(output);
		return output;
	}

	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		// Tolerance 0.01 in distance, because the expected values are reached through float sums
		// over many frames; the failure message shows the actual vector.
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, actual.ToString());
	}

	static Rigidbody Body(float x, float y, float z)
	{
		Rigidbody body = new GameObject("Body").AddComponent<Rigidbody>();
		// Setting Rigidbody.position moves the transform; the stub's physics then adds velocity
		// times 0.02 each frame and never applies gravity.
		body.position = new Vector3(x, y, z);
		return body;
	}

	// A spline with nodes step apart along x at height y, one per custom value.
	static Spline Track(float y, float step, params float[] customValues)
	{
		Spline spline = new GameObject("Track").AddComponent<Spline>();
		for (int i = 0; i < customValues.Length; i++)
		{
			SplineNode node = new GameObject("SplineNode").AddComponent<SplineNode>();
			// Track(0, 10, 0, 0, 0) gives nodes at x 0, 10 and 20, so spline parameter 0.5 lands
			// exactly on the middle node.
			node.transform.position = new Vector3(step * i, y, 0);
			node.customValue = customValues[i];
			spline.SplineNodes.Add(node);
		}
		return spline;
	}

	[Fact]
	public void AddRandomTorqueSpinsTheBodyOnceAtStart()
	{
		Rigidbody body = Body(0, 5, 0);
		body.gameObject.AddComponent<AddRandomTorque>();
		Play(1);
		Vector3 spin = body.angularVelocity;
		Assert.NotEqual(0f, spin.magnitude);
		foreach (float axis in new float[] { spin.x, spin.y, spin.z })
			Assert.InRange(axis, -5 * Time.deltaTime, 5 * Time.deltaTime);
		Play(5);
		// Stub physics never changes angularVelocity, so any change here would come from further
		// torque after the first frame.
		Assert.Equal(spin, body.angularVelocity);
	}

	[Fact]
	public void AnalogKeyboardAddsEachPressOnceAndDecays()
	{
		GameObject game = new GameObject("_Game");
		AnalogKeyboard keyboard = game.AddComponent<AnalogKeyboard>();
		Player.Frame("Q");
		Assert.Same(keyboard, RM.AK);
		AssertNear(new Vector3(-0.75f, 0, 0.25f), keyboard.GetDir());
		Player.Frame("Q");
		// Q is still held, so it is not pressed again; the earlier value shrinks by 0.9, giving
		// (-0.675, 0, 0.225).
		AssertNear(new Vector3(-0.675f, 0, 0.225f), keyboard.GetDir());
		Player.Frame("Q W R");
		// W and R are newly pressed while Q stays held: the decayed value again shrinks by 0.9,
		// and the two new presses together add (-0.75, 0, 1.5).
		AssertNear(new Vector3(-0.675f * 0.9f - 0.75f, 0, 0.225f * 0.9f + 1.5f), keyboard.GetDir());
		StringWriter output = Capture();
		game.SendMessage("OnDrawGizmos", null);
		// The ray starts at the keyboard object's position, the origin, and points along GetDir,
		// compared as two-decimal text.
		Assert.Equal("DrawRay (0.00, 0.00, 0.00) " + keyboard.GetDir(), output.ToString().Trim());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void BreakJointBreaksOnlyTheSpringOfABodyThatEnters(bool explodeOnBreak)
	{
		GameObject breaker = new GameObject("Breaker");
		// Scale 2 gives the trigger half extents of 1 on every axis around the origin.
		breaker.transform.localScale = new Vector3(2, 2, 2);
		breaker.AddComponent<MeshRenderer>();
		breaker.AddComponent<Collider>().isTrigger = true;
		breaker.AddComponent<BreakJoint>().explodeOnBreak = explodeOnBreak;
		Rigidbody loose = Body(0, 0, 0);
		loose.gameObject.AddComponent<Collider>();
		// At 5 per second the hanger moves 0.1 per frame: z is -1.05 after the first frame
		// (outside) and -0.95 after the second (inside).
		Rigidbody hanger = Body(0, 0, -1.15f);
		hanger.velocity = new Vector3(0, 0, 5);
		hanger.gameObject.AddComponent<Collider>();
		hanger.gameObject.AddComponent<SpringJoint>();
		StringWriter output = Capture();
		Play(1);
		// Only loose, which carries no SpringJoint, is inside during the first frame.
		Assert.False(breaker.GetComponent<Renderer>().enabled);
		Assert.NotNull(hanger.GetComponent<SpringJoint>());
		Play(1);
		Assert.Null(hanger.GetComponent<SpringJoint>());
		// Capture began before the first frame, so "Break" is the only line logged across both
		// frames.
		Assert.Equal("Break", output.ToString().Trim());
		// With explodeOnBreak the z speed keeps rising by 10/6 on the next frame while x and y
		// stay; without it the velocity stays (0, 0, 5).
		AssertNear(explodeOnBreak ? new Vector3(-2, 8, 15 + 10 / 6f) : new Vector3(0, 0, 5), hanger.velocity);
		Play(1);
		AssertNear(explodeOnBreak ? new Vector3(-2, 8, 15 + 20 / 6f) : new Vector3(0, 0, 5), hanger.velocity);
		AssertNear(new Vector3(), loose.velocity);
	}

	[Fact]
	public void BumpAroundBumpsUpAgainAndAgainUnlessManual()
	{
		BumpAround[] bumpers = new BumpAround[2];
		for (int i = 0; i < 2; i++)
		{
			bumpers[i] = Body(0, 0, 0).gameObject.AddComponent<BumpAround>();
			bumpers[i].minForce = 2;
			bumpers[i].maxForce = 4;
			bumpers[i].minTime = 0.5f;
			bumpers[i].maxTime = 1;
			bumpers[i].manualMode = i == 1;
		}
		// 24 frames are 0.48 seconds, just under minTime 0.5, so no bump has come yet.
		Play(24);
		Assert.Equal(0f, bumpers[0].rigidbody.velocity.y);
		Play(256);
		// 280 frames are 5.6 seconds; intervals of 0.5 to 1 second allow 5 to 11 bumps of 2 to 4
		// each, and without stub gravity the y speed only adds up.
		Assert.InRange(bumpers[0].rigidbody.velocity.y, 5 * 2, 11 * 4);
		Assert.Equal(0f, bumpers[1].rigidbody.velocity.y);
		bumpers[1].Bump();
		Play(100);
		// A manual bumper moves only on Bump(), and one bump leaves it between minForce and
		// maxForce.
		Assert.InRange(bumpers[1].rigidbody.velocity.y, 2, 4);
	}

	[Fact]
	public void CarShadowsDrivesAfterAWaitAndStartsOverPast19()
	{
		GameObject road = new GameObject("Road");
		road.transform.position = new Vector3(0, 0, 5);
		Transform shadow = new GameObject("CarShadow").transform;
		// Parenting keeps the world position, so the next line is needed to put the shadow 1 ahead
		// of the road's origin.
		shadow.parent = road.transform;
		shadow.localPosition = new Vector3(0, 0, 1);
		shadow.gameObject.AddComponent<CarShadows>().carSpeed = 5;
		int frames = 0;
		for (; shadow.localPosition.z == 1 && frames < 300; frames++)
			Player.Frame("");
		// 26 to 202 frames are a wait of about 0.5 to 4 seconds before the shadow first moves.
		Assert.InRange(frames, 26, 202);
		Assert.InRange(shadow.localPosition.z, 5, 7);
		Play(4);
		// Four more frames carry it past the end, and it is put back at 1, where it waits again.
		Assert.Equal(1f, shadow.localPosition.z);
		Play(20);
		Assert.Equal(1f, shadow.localPosition.z);
	}

	[Fact]
	public void SystemTimeCountsRealSeconds()
	{
		double before = SystemTime.timeSinceLaunch;
		System.Threading.Thread.Sleep(200);
		Assert.True(before >= 0);
		// Measures real elapsed time rather than frames; the range allows for timer and scheduler
		// granularity around the 200 ms sleep.
		Assert.InRange(SystemTime.timeSinceLaunch - before, 0.19, 1);
	}

	[Fact]
	public void WallManagerFlipsMouthAndHiderOnEachBackQuotePress()
	{
		WallManager walls = new GameObject("_Game").AddComponent<WallManager>();
		walls.mouth = new GameObject("Mouth");
		walls.hider = new GameObject("Hider");
		string[] held = { "", "BackQuote", "BackQuote", "", "BackQuote" };
		// Only the frames where BackQuote goes from not held to held flip the mouth (frames 1 and
		// 4); holding it on frame 2 changes nothing.
		bool[] mouthActive = { false, true, true, true, false };
		for (int i = 0; i < held.Length; i++)
		{
			Player.Frame(held[i]);
			Assert.Equal(mouthActive[i], walls.mouth.activeSelf);
			Assert.Equal(!mouthActive[i], walls.hider.activeSelf);
		}
	}

	[Fact]
	public void SplineAnimatorPassesThroughTheNodesFacingAlong()
	{
		SplineAnimator runner = new GameObject("Runner").AddComponent<SplineAnimator>();
		runner.spline = Track(0, 10, 0, 0, 0);
		runner.speed = 0.5f;
		// 50 frames are 1 second; at speed 0.5 that is parameter 0.5, the middle node (10, 0, 0).
		Play(50);
		AssertNear(new Vector3(10, 0, 0), runner.transform.position);
		// On a straight track along +x, positions 0.001 either side differ only in x, so the
		// rotation equals LookRotation(+x) exactly.
		Assert.Equal(Quaternion.LookRotation(new Vector3(1, 0, 0)), runner.transform.rotation);
		Play(50);
		AssertNear(new Vector3(20, 0, 0), runner.transform.position);
		Play(10);
		// Ten frames past parameter 1 the runner stays on the last node under the default wrap
		// mode.
		AssertNear(new Vector3(20, 0, 0), runner.transform.position);
	}

	[Theory]
	[InlineData(WrapMode.ClampForever, 1)]
	[InlineData(WrapMode.Loop, 0.3f)]
	[InlineData(WrapMode.PingPong, 0.7f)]
	public void SplineAnimatorWrapsPastTheEnd(WrapMode wrapMode, float param)
	{
		SplineAnimator runner = new GameObject("Runner").AddComponent<SplineAnimator>();
		runner.spline = Track(0, 10, 0, 0, 0);
		runner.speed = 0;
		runner.offSet = 1.3f;
		runner.wrapMode = wrapMode;
		Play(1);
		AssertNear(runner.spline.GetPositionOnSpline(param), runner.transform.position);
	}

	[Fact]
	public void SplineAnimatorClosestPointFollowsTheTargetSlidByOffset()
	{
		SplineAnimatorClosestPoint seeker = new GameObject("Seeker").AddComponent<SplineAnimatorClosestPoint>();
		seeker.spline = Track(0, 10, 0, 0, 0);
		seeker.target = new GameObject("Pilot").transform;
		seeker.target.position = new Vector3(5, 3, 0);
		Play(1);
		AssertNear(new Vector3(5, 0, 0), seeker.transform.position);
		seeker.target.position = new Vector3(10, 3, 0);
		seeker.offset = 0.25f;
		Play(1);
		// The target is over node x 10, parameter 0.5; an offset of 0.25 slides the seeker to
		// 0.75.
		AssertNear(seeker.spline.GetPositionOnSpline(0.75f), seeker.transform.position);
		seeker.target = null;
		seeker.transform.position = new Vector3(1, 2, 3);
		Play(1);
		// With no target the seeker leaves its transform where it was put.
		AssertNear(new Vector3(1, 2, 3), seeker.transform.position);
	}

	[Fact]
	public void SplineAnimatorCustomValueColoursFromRedToBlue()
	{
		GameObject painter = new GameObject("Painter");
		painter.AddComponent<MeshRenderer>();
		SplineAnimatorCustomValue paint = painter.AddComponent<SplineAnimatorCustomValue>();
		paint.spline = Track(0, 10, 0, 1);
		paint.speed = 0;
		paint.offSet = 0.25f;
		Play(1);
		AssertNear(paint.spline.GetPositionOnSpline(0.25f), painter.transform.position);
		// Custom value 0.25 at parameter 0.25 gives red times 0.75 plus blue times 0.25; colours
		// are compared as two-decimal text.
		Assert.Equal(new Color(0.75f, 0, 0.25f, 1).ToString(), painter.GetComponent<Renderer>().material.color.ToString());
	}

	[Fact]
	public void SplineGravitySimulatorPullsTowardTheNearestPoint()
	{
		Rigidbody planet = Body(10, 2, 0);
		planet.mass = 2;
		planet.gameObject.AddComponent<SplineGravitySimulator>().spline = Track(0, 10, 0, 0, 0);
		Play(1);
		Assert.False(planet.useGravity);
		// The nearest track point (10, 0, 0) lies straight below, so after one frame the pull is
		// only in -y: 9.81/4 per second times 0.02.
		AssertNear(new Vector3(0, -9.81f / 4 * Time.deltaTime, 0), planet.velocity);
		Assert.True(planet.position.y < 2);
	}

	[Fact]
	public void TongueControllerFollowsThePilotAndGrowsSegments()
	{
		Spline spline = Track(0.15f, 0.5f, 0, 0);
		GameObject tongue = spline.gameObject;
		TongueController controller = tongue.AddComponent<TongueController>();
		controller.spline = spline;
		Rigidbody pilot = Body(0, 1, 0);
		controller.pilot = pilot.transform;
		GameObject floor = new GameObject("Floor");
		floor.AddComponent<Collider>();
		floor.layer = 9;
		GameObject ceiling = new GameObject("Ceiling");
		// Raycast takes each layer-9 collider as a horizontal plane, so the floor at 0 and the
		// ceiling at 1.2 both count as planes.
		ceiling.AddComponent<Collider>().transform.position = new Vector3(0, 1.2f, 0);
		ceiling.layer = 9;
		Play(5, "Up");
		// Five frames of Up leave the second node and the pilot's speed untouched.
		AssertNear(new Vector3(0.5f, 0.15f, 0), spline.SplineNodes[1].transform.position);
		AssertNear(new Vector3(), pilot.velocity);
		Play(2, "Up");
		AssertNear(new Vector3(0, 0, 15 * Time.deltaTime), pilot.velocity);
		Assert.Equal(0.15f, pilot.position.y, 3);
		// The second node trails the pilot by exactly one frame of movement.
		AssertNear(pilot.position - pilot.velocity * Time.deltaTime, spline.SplineNodes[1].transform.position);
		Play(1, "Up Down Right Left");
		// With all four arrows held the speed is 15 per second toward -x.
		AssertNear(new Vector3(-15 * Time.deltaTime, 0, 0), pilot.velocity);
		Play(30, "Up");
		Assert.Equal("tongueSeg3", spline.SplineNodes[2].name);
		Assert.Same(tongue.transform, spline.SplineNodes[2].transform.parent);
		// After 30 more frames a third node exists, parented under the tongue and at least 1 from
		// the node before it.
		Assert.True(Vector3.Distance(spline.SplineNodes[1].transform.position, spline.SplineNodes[2].transform.position) >= 1);
	}

	[Fact]
	public void ZoomOutEasesBackToTheCamerasFieldOfView()
	{
		GameObject mainCamera = new GameObject("Main Camera");
		Camera camera = mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<ZoomOut>().startFOV = 30;
		Play(1);
		Assert.Equal(30, camera.fieldOfView);
		Play(66);
		Assert.InRange(camera.fieldOfView, 31, 33);
		Play(47);
		// 114 frames, 2.28 seconds in all, bring the view back to 60, and the finished tween has
		// removed itself.
		Assert.Equal(60, camera.fieldOfView);
		Assert.Null(mainCamera.GetComponent<iTween>());
	}

	static ArrowKeyMenu Menu(GameObject game)
	{
		ArrowKeyMenu menu = game.AddComponent<ArrowKeyMenu>();
		menu.up = new GameObject("ArrowUp");
		menu.down = new GameObject("ArrowDown");
		menu.left = new GameObject("ArrowLeft");
		menu.right = new GameObject("ArrowRight");
		return menu;
	}

	[Fact]
	public void ArrowKeyMenuClicksAndShrinksEachArrowOnce()
	{
		ArrowKeyMenu menu = Menu(new GameObject("_Game"));
		StringWriter output = Capture();
		Player.Frame("Up");
		Play(10);
		// Ten frames after the press the arrow has nearly shrunk away, and 11 more bring it to
		// zero.
		Assert.InRange(menu.up.transform.localScale.x, 0.001f, 0.1f);
		Play(11);
		Assert.Equal(new Vector3(), menu.up.transform.localScale);
		Assert.Equal(new Vector3(1, 1, 1), menu.down.transform.localScale);
		Player.Frame("Up");
		Assert.Null(menu.up.GetComponent<iTween>());
		// Pressing Up again starts no new tween, so exactly one click is logged.
		Assert.Equal("AudioController.Play Click", output.ToString().Trim());
	}

	[Fact]
	public void CameraFadeOnStartFadesInFromAwake()
	{
		CameraFadeOnStart fader = new GameObject("_Game").AddComponent<CameraFadeOnStart>();
		fader.fadeColor = Color.red;
		fader.fadeTime = 1;
		Play(1);
		// The fade object is added during Awake, so it sits in Player.added and is skipped by that
		// frame's Update; its alpha is still 1.
		CameraFade fade = GameObject.Find("CameraFade").GetComponent<CameraFade>();
		Assert.Equal(Color.red, fade.overlay);
		Play(25);
		// 25 frames are 0.5 seconds of a 1-second fade-in, so alpha is about 1 - 0.5.
		Assert.InRange(fade.overlay.a, 0.45f, 0.55f);
		Play(26);
		Assert.Equal(0, fade.overlay.a);
		fader.Fade();
		// Fade sets the overlay to full alpha at once.
		Assert.Equal(1, fade.overlay.a);
		Application.LoadLevel(0);
		new GameObject("_Game").AddComponent<CameraFadeOnStart>().fadeInWhenSceneStarts = false;
		Play(1);
		// With fading on start off, no CameraFade object is made.
		Assert.Null(GameObject.Find("CameraFade"));
	}

	[Fact]
	public void ArrowKeyMenuFadesToTheNextLevelOnceAllArrowsArePressed()
	{
		GameObject game = new GameObject("_Game");
		game.AddComponent<CameraFadeOnStart>().fadeTime = 1;
		Menu(game);
		Application.loadedLevel = 2;
		// The first three arrows are pressed before capture; pressing Right completes the set.
		Player.Frame("Up Down Left");
		StringWriter output = Capture();
		Player.Frame("Right");
		CameraFade fade = GameObject.Find("CameraFade").GetComponent<CameraFade>();
		Play(14);
		// 14 frames, 0.28 seconds, later the fade-out has not begun.
		Assert.Equal(0, fade.overlay.a);
		Play(41);
		Assert.InRange(fade.overlay.a, 0.6f, 0.9f);
		Play(20);
		// 75 frames, 1.5 seconds, after the last press, level 2 has moved on to 3 and LoadLevel
		// has emptied the scene.
		Assert.Equal(3, Application.loadedLevel);
		Assert.Empty(Player.scene);
		// The implicit bool operator reports the destroyed fade object as false.
		Assert.False(fade);
		Assert.EndsWith("Click" + Environment.NewLine + "AudioController.StopMusic 0.5", output.ToString().Trim());
	}
}
