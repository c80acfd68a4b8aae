// Stand-in for Mono.Android's Android.Runtime.JavaDictionary<K, V>: a java.util.Map handed across JNI.
// A map passed to Java gets a new reference; a map that comes from Java has no entries here.
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	public class JavaDictionary<K, V> : Java.Lang.Object where K : notnull
	{
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public static IDictionary<K, V>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new Dictionary<K, V> ();
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V>? dictionary)
		{
			return dictionary == null ? IntPtr.Zero : JniObjectReference.NewObject ().Handle;
		}
	}
}
