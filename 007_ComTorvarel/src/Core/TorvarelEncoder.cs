/*
 * Exposes the Java TorvarelEncoder's "UTF-8" encoding constant and its static Companion object.
 * The Companion's two Encode overloads turn a TorvarelConfig or an IDispatch into a Java string
 * and return it as a .NET string. Callers reach Encode through CompanionInstance, which reads the
 * Java static field on every access and wraps the result. The outer class and Companion each keep
 * their own static _members table, which resolves Java members by name and signature.
 */
using System;
using System.Text;
using Android.Runtime;
using Com.Torvarel.Dispatcher;
using Java.Interop;

namespace Com.Torvarel.Core
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelEncoder']"
	[Register("com/torvarel/core/TorvarelEncoder", DoNotGenerateAcw = true)]
	[global::System.Obsolete("This class is obsoleted in this android platform")]
	public sealed class TorvarelEncoder : global::Java.Lang.Object
	{

		/// <summary>
		/// Because this is a const, its value is copied into calling assemblies at compile time.
		/// </summary>
		[Register("encoding")]
		public const string Encoding = "UTF-8";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelEncoder']/field[@name='Companion']"
		[Register("Companion")]
		public static Com.Torvarel.Core.TorvarelEncoder.Companion CompanionInstance
		{
			get
			{
				// The key joins the field name and its JNI type. It must match the Java field
				// exactly, or the lookup fails at run time.
				const string __id = "Companion.Lcom/torvarel/core/TorvarelEncoder$Companion;";
		
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Adopts and then releases the local reference from the field read. Each access
				// therefore costs a JNI call but leaves no local reference behind.
				return global::Java.Lang.Object.GetObject<Com.Torvarel.Core.TorvarelEncoder.Companion> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/TorvarelEncoder", typeof (TorvarelEncoder));

		/// <summary>
		/// Only wraps an existing Java reference; managed code cannot construct a new encoder
		/// through it.
		/// </summary>
		internal TorvarelEncoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core']/class[@name='TorvarelEncoder.Companion']"
		[Register ("com/torvarel/core/TorvarelEncoder$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object, global::Com.Torvarel.Core.IEncoder
		{
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/TorvarelEncoder$Companion", typeof (Companion));

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			[global::System.Obsolete("deprecated")]
			[global::Android.Runtime.Register("encode", "(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/String;", "")]
			public unsafe string Encode (global::Com.Torvarel.Core.TorvarelConfig config)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null config is sent as a Java null. A non-null config must derive from
					// Java.Lang.Object, or this cast throws InvalidCastException before any Java
					// call is made.
					__args [0] = new JniArgumentValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
					// Abstract (virtual) dispatch lets Java choose the implementation for the
					// object's actual class.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("encode.(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/String;", this, __args);
					// Converts the returned jstring to a .NET string and deletes the local
					// reference. A null result from Java gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the config wrapper reachable until the Java call returns, so its
					// handle cannot be collected and released during the call.
					GC.KeepAlive (config);
				}
			}
			[global::System.Obsolete("deprecated")]
			[global::Android.Runtime.Register("encode", "(Lcom/torvarel/dispatcher/Dispatch;)Ljava/lang/String;", "")]
			public unsafe string Encode (global::Com.Torvarel.Dispatcher.IDispatch dispatch)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// IDispatch is an interface, so this cast succeeds only when the implementing
					// object is a Java.Lang.Object. Any other implementation throws
					// InvalidCastException here.
					__args [0] = new JniArgumentValue (dispatch == null ? IntPtr.Zero : ((global::Java.Lang.Object) dispatch).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("encode.(Lcom/torvarel/dispatcher/Dispatch;)Ljava/lang/String;", this, __args);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (dispatch);
				}
			}
		}
	}
}
