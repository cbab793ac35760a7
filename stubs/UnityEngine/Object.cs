// Stand-in for the game engine (Unity 4 API): the base of every engine object. A destroyed object
// equals null and is false, as in the engine. Instantiate clones an object with its children and
// components; Destroy takes effect at the end of the frame, or after a delay of game time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;

		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			foreach (var pair in map.Where(p => p.Key is Component && p.Key is not Transform))
				CopyFields(pair.Key, pair.Value, map);
			clone.name = source.name + " (Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var component in map.Values.OfType<Component>().Where(k => k is not Transform).ToList())
				component.Wake();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.SetParent(parent);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localEulerAngles = source.transform.localEulerAngles;
			clone.transform.localScale = source.transform.localScale;
			foreach (var component in source.components.Where(k => k is not Transform))
				map[component] = clone.Attach((Component)Activator.CreateInstance(component.GetType()));
			foreach (var child in source.transform.children.ToList())
				CloneTree(child.gameObject, clone.transform, map);
			return clone;
		}

		// Copies every field that the component's own classes declare; references to objects inside
		// the cloned tree point to their clones.
		static void CopyFields(Object source, Object clone, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(source);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
					field.SetValue(clone, value);
				}
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);

		public static void Destroy(Object obj, float t)
		{
			if (obj) Engine.pendingDestroys.Add((obj, Time.time + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) c.gameObject.Detach(c);
			else obj.destroyed = true;
		}

		// Keeps the object's game object, and its children, when a level is loaded.
		public static void DontDestroyOnLoad(Object target)
		{
			if (target is Component c) target = c.gameObject;
			if (target is GameObject go) Engine.kept.Add(go);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.scene.SelectMany(go => go.components).Where(type.IsInstanceOfType).ToList();
			var array = System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}
	}
}
