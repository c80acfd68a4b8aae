// Stand-in for Mono.Android's Java.Net.URL: a Java URL, named in binding signatures.
using System;
using Android.Runtime;

namespace Java.Net
{
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public sealed class URL : Java.Lang.Object
	{
		internal URL (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
