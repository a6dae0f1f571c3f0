// Stand-in for the script runtime that came with the game engine (Boo.Lang.Runtime, UnityScript.Lang), used by
// scripts converted from the engine's script language: only the members they call.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}

		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection)
		{
			return ((IEnumerable)collection).GetEnumerator();
		}

		/// <summary>
		/// Writes a changed loop value back into its collection; the loops here walk objects, which need none.
		/// </summary>
		public static void Update(IEnumerator enumerator, object current)
		{
		}
	}
}
