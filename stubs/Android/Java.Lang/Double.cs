// Stand-in for Mono.Android's Java.Lang.Double: the java.lang.Double box of a Java double, named in binding signatures.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed class Double : Object
	{
		internal Double (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
