// Stand-in for Mono.Android's Android.Content.ContentValues: the column values of a row to insert.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ContentValues", DoNotGenerateAcw = true)]
	public sealed class ContentValues : Java.Lang.Object
	{
		readonly Dictionary<string, object?> values = new Dictionary<string, object?> ();

		public ContentValues ()
		{
		}

		public void Put (string? key, string? value)
		{
			values [key ?? string.Empty] = value;
		}

		public void Put (string? key, long value)
		{
			values [key ?? string.Empty] = value;
		}

		internal string? GetAsString (string key)
		{
			return values.TryGetValue (key, out var value) ? value?.ToString () : null;
		}
	}
}
