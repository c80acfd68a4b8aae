// Stand-in for Mono.Android's Android.Runtime.TypeManager: maps Java class names to managed types.
// No Java class reaches .NET here, so the packages a binding registers are not asked for.
using System;

namespace Android.Runtime
{
	public static class TypeManager
	{
		public static void RegisterPackages (string [] packages, Converter<string, Type?> [] lookups)
		{
		}

		/// <summary>
		/// Finds "javaType:ManagedType" among the mappings and returns ManagedType, or null.
		/// </summary>
		public static string? LookupTypeMapping (string []? mappings, string javaType)
		{
			if (mappings == null)
				return null;
			foreach (var mapping in mappings) {
				var colon = mapping.IndexOf (':');
				if (colon == javaType.Length && mapping.StartsWith (javaType, StringComparison.Ordinal))
					return mapping.Substring (colon + 1);
			}
			return null;
		}
	}
}
