// Stand-in for the UnityScript language library: its growable Array and parseInt. No package
// serves it.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length => items.Count;

		public object this[int index] => items[index];

		public void Push(object item) => items.Add(item);
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value);
	}
}
