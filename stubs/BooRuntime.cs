// Stand-in for the UnityScript/Boo runtime that decompiled UnityScript calls: only the members used.
namespace Boo.Lang
{
	// The scripts only name this namespace in a using line.
	static class BooLangNamespace { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value) { return (int)value; }
	}
}
