// Stand-in for Java.Interop's JniObjectReference: a JNI reference to a Java object. There is no
// JVM here; a new reference is only a number that no other object has.
using System;
using System.Threading;

namespace Java.Interop
{
	public struct JniObjectReference
	{
		static long last_handle;

		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }

		/// <summary>
		/// A reference to a Java object that the stand-in holds nothing for, as a Java call that
		/// returns or creates an object hands back.
		/// </summary>
		internal static JniObjectReference NewObject ()
		{
			return new JniObjectReference (new IntPtr (Interlocked.Increment (ref last_handle)));
		}
	}
}
