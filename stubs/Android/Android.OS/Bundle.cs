// Stand-in for Mono.Android's Android.OS.Bundle: an Android bundle of saved state and extras, kept
// as a map of keys to values.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object?> values = new Dictionary<string, object?> ();

		public Bundle ()
		{
		}

		internal Bundle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public void PutString (string? key, string? value)
		{
			values [key ?? string.Empty] = value;
		}

		public void PutInt (string? key, int value)
		{
			values [key ?? string.Empty] = value;
		}

		public string? GetString (string? key)
		{
			return values.TryGetValue (key ?? string.Empty, out var value) ? value as string : null;
		}

		public int GetInt (string? key, int defaultValue)
		{
			return values.TryGetValue (key ?? string.Empty, out var value) && value is int number ? number : defaultValue;
		}
	}
}
