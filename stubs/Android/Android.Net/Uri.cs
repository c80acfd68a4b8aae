// Stand-in for Mono.Android's Android.Net.Uri: an Android URI, kept as the string it was parsed from.
using System;
using Android.Runtime;

namespace Android.Net
{
	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public abstract class Uri : Java.Lang.Object
	{
		protected Uri ()
		{
		}

		protected Uri (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public static Uri Parse (string uriString)
		{
			return new StringUri (uriString);
		}

		sealed class StringUri : Uri
		{
			readonly string text;

			public StringUri (string text)
			{
				this.text = text;
			}

			public override string ToString ()
			{
				return text;
			}
		}
	}
}
