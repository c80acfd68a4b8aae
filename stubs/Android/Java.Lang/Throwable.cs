// Stand-in for Mono.Android's Java.Lang.Throwable: a Java exception, which is also a .NET exception.
// Named in binding signatures.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

		protected Throwable (IntPtr javaReference, JniHandleOwnership transfer)
		{
			Handle = javaReference;
		}

		public IntPtr Handle { get; private set; }

		public JniObjectReference PeerReference => new JniObjectReference (Handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		public void Dispose ()
		{
			Handle = IntPtr.Zero;
		}
	}
}
