// Stand-in for the game engine (Unity 4 API): scene objects. `new GameObject(name)` joins the scene;
// AddComponent honours [RequireComponent] and, as the engine's serializer does for a scene object,
// fills null public fields of [Serializable] classes (and null entries of such arrays).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform { get; }

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public Collider collider => GetComponent<Collider>();

		public Renderer renderer => GetComponent<Renderer>();

		public AudioSource audio => GetComponent<AudioSource>();

		/// <summary>
		/// Compares the whole name only, unlike the engine's Find, which also takes a path (a
		/// parent's name, a slash, then a child's name) and skips inactive objects.
		/// </summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(go => go.name == name);

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike the engine, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(go => go.tag == tag);

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal void Detach(Component component)
		{
			components.Remove(component);
			component.Send("OnDisable", null, false);
			component.Send("OnDestroy", null, false);
			component.destroyed = true;
		}

		internal void DestroyTree()
		{
			foreach (var child in transform.children.ToList()) child.gameObject.DestroyTree();
			transform.SetParent(null);
			foreach (var component in components.ToList()) Detach(component);
			destroyed = true;
			Engine.scene.Remove(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			var component = Attach((Component)Activator.CreateInstance(type));
			foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (IsSerializableClass(field.FieldType) && field.GetValue(component) == null)
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
				else if (field.FieldType.IsArray && IsSerializableClass(field.FieldType.GetElementType()) && field.GetValue(component) is System.Array array)
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue(i) == null) array.SetValue(Activator.CreateInstance(field.FieldType.GetElementType()), i);
			}
			component.Wake();
			return component;
		}

		static bool IsSerializableClass(Type type) =>
			type.IsClass && !typeof(Object).IsAssignableFrom(type) && type != typeof(string) && !type.IsArray && type.IsDefined(typeof(SerializableAttribute), false);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponentInChildren(Type type) =>
			GetComponent(type) ?? transform.children.Select(child => child.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Answer(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);

		public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);

		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver under " + name);
		}

		// Sends the message to every script of this object; answers whether any has the method.
		bool Answer(string methodName, object value)
		{
			bool answered = false;
			foreach (var component in components.ToList()) answered |= component.Send(methodName, value, true);
			return answered;
		}

		bool Broadcast(string methodName, object value)
		{
			bool answered = Answer(methodName, value);
			foreach (var child in transform.children.ToList()) answered |= child.gameObject.Broadcast(methodName, value);
			return answered;
		}
	}
}
