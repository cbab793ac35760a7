// Stand-in for the Boo language runtime that scripts compiled from UnityScript call: the one
// operator that they use. No package serves it.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
	}
}
