// Stand-in for Mono.Android's Java.Lang.Long: the java.lang.Long box of a Java long, named in binding signatures.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed class Long : Object
	{
		internal Long (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
