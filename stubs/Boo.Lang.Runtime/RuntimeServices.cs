// Stand-in for the Boo language runtime that scripts compiled from UnityScript call: the two
// operators that they use. No package serves it.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
	}
}
