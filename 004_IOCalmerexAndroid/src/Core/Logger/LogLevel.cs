using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Core.Logger {
	/// <summary>
	/// LogLevel
	/// </summary>
	[global::Android.Runtime.Register ("io/calmerex/android/core/logger/LogLevel", DoNotGenerateAcw=true)]
	public sealed class LogLevel : global::Java.Lang.Enum {
		/// <summary>
		/// <para>Debug</para>
		/// </summary>
		/// <remarks>
		/// <para>Debug</para>
		/// </remarks>
		[Register ("DEBUG")]
		public static global::IO.Calmerex.Android.Core.Logger.LogLevel Debug {
			// Each read fetches the static field through JNI and takes ownership of the returned
			// local reference, so the peer lookup can return the same managed wrapper for the same
			// Java constant.
			get { return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Logger.LogLevel> (_members.StaticFields.GetObjectValue ("DEBUG.Lio/calmerex/android/core/logger/LogLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>Error</para>
		/// </summary>
		/// <remarks>
		/// <para>Error</para>
		/// </remarks>
		[Register ("ERROR")]
		public static global::IO.Calmerex.Android.Core.Logger.LogLevel Error {
			get { return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Logger.LogLevel> (_members.StaticFields.GetObjectValue ("ERROR.Lio/calmerex/android/core/logger/LogLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>Info</para>
		/// </summary>
		/// <remarks>
		/// <para>Info</para>
		/// </remarks>
		[Register ("INFO")]
		public static global::IO.Calmerex.Android.Core.Logger.LogLevel Info {
			get { return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Logger.LogLevel> (_members.StaticFields.GetObjectValue ("INFO.Lio/calmerex/android/core/logger/LogLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>Verbose</para>
		/// </summary>
		/// <remarks>
		/// <para>Verbose</para>
		/// </remarks>
		[Register ("VERBOSE")]
		public static global::IO.Calmerex.Android.Core.Logger.LogLevel Verbose {
			get { return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Logger.LogLevel> (_members.StaticFields.GetObjectValue ("VERBOSE.Lio/calmerex/android/core/logger/LogLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>Warn</para>
		/// </summary>
		/// <remarks>
		/// <para>Warn</para>
		/// </remarks>
		[Register ("WARN")]
		public static global::IO.Calmerex.Android.Core.Logger.LogLevel Warn {
			get { return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Logger.LogLevel> (_members.StaticFields.GetObjectValue ("WARN.Lio/calmerex/android/core/logger/LogLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// Handle of the Java enum class, kept by the shared peer-member table rather than by each
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type mark
		/// the binding boundary when looking up members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the runtime creates instances, wrapping an existing Java constant; managed code
		/// cannot create new enum values.
		/// </summary>
		internal LogLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The JNI type name must match the Java class exactly, or every field and method lookup
		/// below fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("io/calmerex/android/core/logger/LogLevel", typeof (global::IO.Calmerex.Android.Core.Logger.LogLevel));

		/// <summary>
		/// <para>Returns the enum constant of this type with the specified name. The string must match exactly an identifier used to declare an enum constant in this type. (Extraneous whitespace characters are not permitted.)</para>
		/// </summary>
		/// <returns>
		/// <para>the enum constant with the specified name</para>
		/// </returns>
		/// <java-name>
		/// valueOf
		/// </java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lio/calmerex/android/core/logger/LogLevel;", "")]
		public static unsafe global::IO.Calmerex.Android.Core.Logger.LogLevel ValueOf (string p0)
		{
			// A Java string is created for the name and must be released in the finally block even
			// when valueOf throws for a name that matches no constant.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The member key joins the Java name and its JNI signature, so it must match the
				// declared valueOf signature.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/calmerex/android/core/logger/LogLevel;", __args);
				return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Core.Logger.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// <para>Returns an array containing the constants of this enum type, in the order they're declared. This method may be used to iterate over the constants.</para>
		/// </summary>
		/// <returns>
		/// <para>an array containing the constants of this enum type, in the order they're declared</para>
		/// </returns>
		/// <java-name>
		/// values
		/// </java-name>
		[global::Android.Runtime.Register ("values", "()[Lio/calmerex/android/core/logger/LogLevel;", "")]
		public static unsafe global::IO.Calmerex.Android.Core.Logger.LogLevel[]? Values ()
		{
			// Java returns a fresh array each call; it is copied into a managed array and the
			// local reference is handed over for release.
			return (global::IO.Calmerex.Android.Core.Logger.LogLevel[]?) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lio/calmerex/android/core/logger/LogLevel;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::IO.Calmerex.Android.Core.Logger.LogLevel));
		}
	}
}
