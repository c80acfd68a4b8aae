// Stand-in for Mono.Android's Android.Runtime.JNIEnv: the raw JNI calls. There is no JVM here: a call
// runs nothing and returns the default value (false, null), except that a call that creates or
// returns an object hands back a new reference to a Java object the stand-in holds nothing for.
// Every such object is taken to be of the class it is checked against.
using System;
using Java.Interop;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		static IntPtr NewObject () => JniObjectReference.NewObject ().Handle;

		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue [] constructorParameters) => NewObject ();

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters) { }

		public static IntPtr GetObjectClass (IntPtr jobject) => jobject == IntPtr.Zero ? IntPtr.Zero : NewObject ();

		public static string? GetClassNameFromInstance (IntPtr jobject) => null;

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => obj != IntPtr.Zero;

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;

		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;

		public static void DeleteLocalRef (IntPtr jobject) { }

		public static void DeleteGlobalRef (IntPtr jobject) { }

		public static IntPtr NewString (string? text) => text == null ? IntPtr.Zero : NewObject ();

		public static string? GetString (IntPtr value, JniHandleOwnership transfer) => null;

		public static Array? GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => null;

		public static IntPtr ToLocalJniHandle (IJavaObject? value) => value == null ? IntPtr.Zero : value.Handle;

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) { }

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { }

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => false;

		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => false;

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => NewObject ();

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => NewObject ();
	}
}
