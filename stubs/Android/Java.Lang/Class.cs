// Stand-in for Mono.Android's Java.Lang.Class: a Java class. One made from a managed type keeps that
// type, so that what is handed the class (such as WorkManager) can create an instance of it.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed class Class : Object
	{
		internal Class (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		Class (Type type)
		{
			ManagedType = type;
		}

		internal Type? ManagedType { get; }

		public static Class FromType (Type type)
		{
			return new Class (type);
		}
	}
}
