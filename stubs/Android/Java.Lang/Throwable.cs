// Stand-in for Mono.Android's Java.Lang.Throwable: a Java exception, which is also a .NET exception.
// FromException wraps a .NET exception in a Throwable that keeps it as its inner exception.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

		public Throwable (string? message) : this (message, null)
		{
		}

		Throwable (string? message, System.Exception? innerException) : base (message, innerException)
		{
			Handle = JNIEnv.StartCreateInstance ("java/lang/Throwable", "(Ljava/lang/String;)V");
		}

		protected Throwable (IntPtr javaReference, JniHandleOwnership transfer)
		{
			Handle = javaReference;
		}

		public IntPtr Handle { get; private set; }

		public JniObjectReference PeerReference => new JniObjectReference (Handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		public static Throwable FromException (System.Exception e)
		{
			return e as Throwable ?? new Throwable (e.Message, e);
		}

		public void Dispose ()
		{
			Handle = IntPtr.Zero;
		}
	}
}
