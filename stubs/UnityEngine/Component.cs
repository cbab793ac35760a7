// Stand-in for the game engine (Unity 4 API): components and scripts. Messages are found by method
// name on the scripts of an object; a method that returns IEnumerator runs as a coroutine. As in the
// engine, an exception in a script is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		static readonly ConcurrentDictionary<(Type, string, bool), MethodInfo> methods = new ConcurrentDictionary<(Type, string, bool), MethodInfo>();

		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Rigidbody rigidbody => gameObject.rigidbody;

		public Collider collider => gameObject.collider;

		public Renderer renderer => gameObject.renderer;

		public AudioSource audio => gameObject.audio;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);

		public void BroadcastMessage(string methodName) => gameObject.BroadcastMessage(methodName);

		internal void Wake()
		{
			Send("Awake", null, false);
			Send("OnEnable", null, false);
		}

		// Calls the named method of this script, with the value when it takes one; answers whether
		// the script has such a method.
		internal bool Send(string methodName, object value, bool withValue)
		{
			if (this is not MonoBehaviour behaviour || destroyed) return false;
			MethodInfo method = methods.GetOrAdd((GetType(), methodName, withValue), key => FindMethod(key.Item1, key.Item2, key.Item3));
			if (method == null) return false;
			try
			{
				object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) behaviour.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		static MethodInfo FindMethod(Type type, string methodName, bool withValue)
		{
			var found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == methodName && m.GetParameters().Length <= (withValue ? 1 : 0)).ToList();
			return found.FirstOrDefault(m => m.GetParameters().Length == 1) ?? found.FirstOrDefault();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

		public void StartCoroutine_Auto(IEnumerator routine) => Engine.Run(this, routine);

		public static void print(object message) => Debug.Log(message);
	}
}
