// Stand-in for the bits of the Boo and UnityScript runtimes that the converted scripts use:
// RuntimeServices.op_Addition (string concatenation), Boo.Lang.Hash and the UnityScript.Lang namespace.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right) { return left + right; }
		public static string op_Addition(string left, object right) { return left + Convert.ToString(right, CultureInfo.InvariantCulture); }
	}
}

namespace UnityScript.Lang
{
	/// <summary>Holds the namespace that the scripts import; they call nothing in it.</summary>
	public static class UnityBuiltins { }
}
