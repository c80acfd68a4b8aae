// Stand-in for Java.Interop's JniArgumentValue: one argument slot of a JNI call (the jvalue union).
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (double value) : this () { d = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (JniObjectReference value) : this () { l = value.Handle; }
		public JniArgumentValue (IJavaPeerable? value) : this () { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }

		/// <summary>
		/// The object reference the slot holds.
		/// </summary>
		internal IntPtr ObjectHandle => l;
	}
}
