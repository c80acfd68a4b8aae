// Stand-in for Mono.Android's Java.Lang.Object: the managed peer of a Java object. There is no JVM
// here: a peer keeps its handle, and GetObject finds the peer of a handle or wraps the handle in a
// new peer of the type asked for (its Invoker for an interface or abstract class).
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		static readonly Dictionary<IntPtr, WeakReference<Object>> peers = new Dictionary<IntPtr, WeakReference<Object>> ();

		public Object () : this (JNIEnv.StartCreateInstance ("java/lang/Object", "()V"), JniHandleOwnership.TransferLocalRef)
		{
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			Handle = handle;
			if (handle != IntPtr.Zero)
				lock (peers)
					peers [handle] = new WeakReference<Object> (this);
		}

		public IntPtr Handle { get; private set; }

		public JniObjectReference PeerReference => new JniObjectReference (Handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (peers)
				if (peers.TryGetValue (handle, out var weak) && weak.TryGetTarget (out var peer))
					return (T) (object) peer;
			var type = typeof (T);
			if (type.IsInterface || type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker");
			if (type == null)
				return null;
			return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null)!;
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (Handle == IntPtr.Zero)
				return;
			lock (peers)
				peers.Remove (Handle);
			Handle = IntPtr.Zero;
		}

		public static implicit operator Object? (string? value)
		{
			return value == null ? null : new String (value);
		}
	}
}
