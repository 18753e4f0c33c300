// The start: builds the example's scene, plays one frame per line of standard input, then prints the scene.
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each line of standard input is one frame, naming the keys held in it; once input ends, the
	/// full state of the scene is printed.
	/// </summary>
	public static void Main()
	{
		// Printed before and after the frames to show real time passing, unlike Time.time, which
		// advances only 0.02 per frame.
		Console.WriteLine("SystemTime.timeSinceLaunch " + SystemTime.timeSinceLaunch);
		GameObject game = new GameObject("_Game");
		game.AddComponent<CameraFadeOnStart>();
		game.AddComponent<AnalogKeyboard>();
		ArrowKeyMenu menu = game.AddComponent<ArrowKeyMenu>();
		menu.up = new GameObject("ArrowUp");
		menu.down = new GameObject("ArrowDown");
		menu.left = new GameObject("ArrowLeft");
		menu.right = new GameObject("ArrowRight");
		WallManager walls = game.AddComponent<WallManager>();
		walls.mouth = new GameObject("Mouth");
		walls.hider = new GameObject("Hider");

		GameObject mainCamera = new GameObject("Main Camera");
		// ZoomOut starts the view at 30 and eases it back to this 60.
		mainCamera.AddComponent<Camera>().fieldOfView = 60;
		mainCamera.AddComponent<ZoomOut>().startFOV = 30;

		GameObject ball = Place("Ball", 0, 5, 0);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AddRandomTorque>();
		BumpAround bump = ball.AddComponent<BumpAround>();
		bump.minForce = 2;
		bump.maxForce = 4;
		bump.minTime = 0.5f;
		bump.maxTime = 1;

		GameObject breaker = new GameObject("Breaker");
		// Scale 2 gives the trigger half extents of 1 per axis.
		breaker.transform.localScale = new Vector3(2, 2, 2);
		breaker.AddComponent<MeshRenderer>();
		breaker.AddComponent<Collider>().isTrigger = true;
		breaker.AddComponent<BreakJoint>().explodeOnBreak = true;
		GameObject hanger = Place("Hanger", 0, 0, -3);
		// At 5 per second, 0.1 per frame, the hanger covers the 2 units from z -3 to the trigger's
		// edge at -1 in about 20 frames.
		hanger.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		hanger.AddComponent<Collider>();
		hanger.AddComponent<SpringJoint>();

		GameObject road = new GameObject("Road");
		CarShadows shadow = new GameObject("CarShadow").AddComponent<CarShadows>();
		shadow.carSpeed = 0.5f;
		// Parenting keeps the shadow's world position at the origin.
		shadow.transform.parent = road.transform;

		Spline track = new GameObject("Track").AddComponent<Spline>();
		AddNode(track, 0, 0, 0, 0);
		AddNode(track, 10, 0, 0, 0.33f);
		AddNode(track, 10, 0, 10, 0.66f);
		// Spline parameters spread evenly over the three segments, so each node's custom value
		// matches its parameter.
		AddNode(track, 0, 0, 10, 1);
		SplineAnimator runner = new GameObject("Runner").AddComponent<SplineAnimator>();
		runner.spline = track;
		runner.wrapMode = WrapMode.PingPong;
		runner.speed = 0.5f;
		GameObject painter = new GameObject("Painter");
		painter.AddComponent<MeshRenderer>();
		SplineAnimatorCustomValue paint = painter.AddComponent<SplineAnimatorCustomValue>();
		paint.spline = track;
		paint.wrapMode = WrapMode.Loop;
		paint.speed = 0.25f;
		GameObject pilot = Place("Pilot", 0, 1, 0);
		pilot.AddComponent<Rigidbody>();
		SplineAnimatorClosestPoint seeker = new GameObject("Seeker").AddComponent<SplineAnimatorClosestPoint>();
		seeker.spline = track;
		seeker.target = pilot.transform;
		GameObject planet = Place("Planet", 5, 5, 5);
		planet.AddComponent<Rigidbody>();
		planet.AddComponent<SplineGravitySimulator>().spline = track;

		Spline tongueSpline = new GameObject("Tongue").AddComponent<Spline>();
		AddNode(tongueSpline, 0, 0.15f, 0, 0);
		// Two nodes at height 0.15 half a unit apart; TongueController follows the pilot from
		// here.
		AddNode(tongueSpline, 0, 0.15f, 0.5f, 0);
		TongueController tongue = tongueSpline.gameObject.AddComponent<TongueController>();
		tongue.spline = tongueSpline;
		tongue.pilot = pilot.transform;
		// Layer 9 makes the floor a ground plane at y 0 for Raycast calls with a mask that
		// includes it.
		new GameObject("Floor").AddComponent<Collider>().gameObject.layer = 9;

		string line;
		while ((line = Console.ReadLine()) != null)
			Player.Frame(line);
		// Copied first, because message handlers may add or destroy objects.
		foreach (GameObject g in Player.scene.ToArray())
			g.SendMessage("OnDrawGizmos", null);
		foreach (GameObject g in Player.scene)
		{
			Console.WriteLine(g.name + " active=" + g.activeSelf + " position=" + g.transform.position + " localScale=" + g.transform.localScale);
			foreach (Component c in g.components)
			{
				string fields = "";
				// Lists only public fields, static ones included, in whatever order reflection
				// returns them.
				foreach (FieldInfo field in c.GetType().GetFields())
					fields += " " + field.Name + "=" + field.GetValue(c);
				Console.WriteLine("\t" + c.GetType().Name + fields);
			}
		}
		Console.WriteLine("level " + Application.loadedLevel);
		// RM.AK is set only after AnalogKeyboard's first frame has run, so this needs at least one
		// input line.
		Console.WriteLine("RM.AK.GetDir() " + RM.AK.GetDir());
		Console.WriteLine("SystemTime.timeSinceLaunch " + SystemTime.timeSinceLaunch);
	}

	static GameObject Place(string name, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static void AddNode(Spline spline, float x, float y, float z, float customValue)
	{
		SplineNode node = Place("SplineNode", x, y, z).AddComponent<SplineNode>();
		node.customValue = customValue;
		// Nodes join the spline in call order, and list order is the order of the curve.
		spline.SplineNodes.Add(node);
	}
}
