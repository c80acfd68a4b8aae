// Stand-in for Mono.Android's Android.Runtime.JavaList and JavaList<T>: a java.util.List handed across
// JNI. A JavaList made from items holds them. For JavaList<T>: a list passed to Java gets a new
// reference; a list that comes from Java has no items here.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	public class JavaList : Java.Lang.Object, IEnumerable
	{
		readonly List<object?> items = new List<object?> ();

		public JavaList (IEnumerable items)
		{
			foreach (var item in items)
				this.items.Add (item);
		}

		public virtual int Size ()
		{
			return items.Count;
		}

		public IEnumerator GetEnumerator ()
		{
			return items.GetEnumerator ();
		}
	}

	public class JavaList<T> : Java.Lang.Object
	{
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public static IList<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new List<T> ();
		}

		public static IntPtr ToLocalJniHandle (IList<T>? items)
		{
			return items == null ? IntPtr.Zero : JniObjectReference.NewObject ().Handle;
		}
	}
}
