// Stand-in for Mono.Android's Java.Lang.Boolean: the java.lang.Boolean box of a Java boolean, named in binding signatures.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		readonly bool value;

		public Boolean (bool value)
		{
			this.value = value;
		}

		internal Boolean (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public override string ToString ()
		{
			return value ? "true" : "false";
		}
	}
}
