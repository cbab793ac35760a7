// Stand-in for the game engine: the host's side, which the engine has no API for. The host empties
// the scene (Reset), gives a level's builder under its name (AddLevel), runs frames (Step) and says
// which objects touch (Touch, Untouch), since the stand-in detects no collisions. One frame is 0.02 s of real time and 0.02 x Time.timeScale of game
// time: Start for new scripts; while time runs, FixedUpdate, the physics step and OnCollisionStay for
// touching pairs; Update; coroutines; LateUpdate; due destroys.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();

		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();

		internal static readonly List<(Object target, float at)> pendingDestroys = new List<(Object, float)>();

		static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt, int afterFrame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();

		static readonly List<(GameObject a, GameObject b, Vector3 point)> touching = new List<(GameObject, GameObject, Vector3)>();

		internal static int frameCount;

		// Empties the scene, sets the clocks to 0, the screen to 480x320, lifts the touch, empties the
		// saved preferences, forgets the levels' builders, sets the level name to "" and resets the
		// outside services.
		public static void Reset()
		{
			foreach (var go in scene.ToList()) go.DestroyTree();
			builders.Clear();
			kept.Clear();
			routines.Clear();
			pendingDestroys.Clear();
			touching.Clear();
			frameCount = 0;
			Time.time = Time.timeSinceLevelLoad = Time.fixedTime = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Screen.SetResolution(480, 320, false);
			Input.Reset();
			PlayerPrefs.ints.Clear();
			Application.Reset();
			GoogleIAB.Reset();
			MediaPlayerBinding.Reset();
			AdBinding.Reset();
		}

		// Application.LoadLevel of this name destroys the objects not kept by DontDestroyOnLoad and
		// runs the builder, which creates the level's objects.
		public static void AddLevel(string name, System.Action builder) => builders[name] = builder;

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			frameCount++;
			float dt = FrameTime * Time.timeScale;
			Time.realtimeSinceStartup += FrameTime;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			Time.deltaTime = dt;
			foreach (var component in Components().Where(c => !c.started))
			{
				component.started = true;
				component.Send("Start", null, false);
			}
			if (Time.timeScale > 0)
			{
				Time.fixedTime = Time.time;
				SendAll("FixedUpdate");
				foreach (var body in Components().OfType<Rigidbody>()) body.Step(dt);
				touching.RemoveAll(pair => !pair.a || !pair.b);
				foreach (var (a, b, point) in touching.ToList()) Collide("OnCollisionStay", a, b, point);
			}
			SendAll("Update");
			RunRoutines();
			SendAll("LateUpdate");
			foreach (var due in pendingDestroys.Where(d => d.at <= Time.time).ToList())
			{
				pendingDestroys.Remove(due);
				Object.DestroyImmediate(due.target);
			}
		}

		static List<Component> Components() => scene.ToList().SelectMany(go => go.components.ToList()).ToList();

		static void SendAll(string message)
		{
			foreach (var component in Components()) component.Send(message, null, false);
		}

		// OnCollisionEnter to both objects now, OnCollisionStay to both each physics step.
		public static void Touch(GameObject a, GameObject b, Vector3 point)
		{
			touching.Add((a, b, point));
			Collide("OnCollisionEnter", a, b, point);
		}

		public static void Untouch(GameObject a, GameObject b)
		{
			touching.RemoveAll(pair => pair.a == a && pair.b == b || pair.a == b && pair.b == a);
			Collide("OnCollisionExit", a, b, Vector3.zero);
		}

		static void Collide(string message, GameObject a, GameObject b, Vector3 point)
		{
			a.SendMessage(message, Contact(b, point), SendMessageOptions.DontRequireReceiver);
			b.SendMessage(message, Contact(a, point), SendMessageOptions.DontRequireReceiver);
		}

		static Collision Contact(GameObject other, Vector3 point) =>
			new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = point, otherCollider = other.collider } } };

		// Runs a coroutine up to its first yield; WaitForSeconds counts game time, null waits a frame.
		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (Advance(owner, routine)) Schedule(owner, routine);
		}

		static void Schedule(MonoBehaviour owner, IEnumerator routine)
		{
			float resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add((owner, routine, resumeAt, frameCount));
		}

		static bool Advance(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (System.Exception e)
			{
				Debug.LogError(owner.GetType().Name + ": " + e);
				return false;
			}
		}

		static void RunRoutines()
		{
			foreach (var entry in routines.ToList())
			{
				if (!entry.owner)
				{
					routines.Remove(entry);
					continue;
				}
				if (entry.afterFrame >= frameCount || entry.resumeAt > Time.time) continue;
				routines.Remove(entry);
				if (Advance(entry.owner, entry.routine)) Schedule(entry.owner, entry.routine);
			}
		}
	}
}
