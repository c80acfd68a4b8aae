/*
 * Connects the Java listener interface for track outcomes to managed code in both directions. The
 * invoker wraps a Java listener object so SuccessfulTrack and UnsuccessfulTrack can be called from
 * managed code over JNI, and its static n_ callbacks forward Java calls to a managed listener. The
 * implementor works the other way: it is a Java-visible object that turns each listener call into
 * a managed event raised with a stored sender. UnsuccessfulTrackEventArgs carries the failure
 * message to subscribers.
 */
using System;
using Android.Runtime;

namespace Com.Torvarel.Dispatcher
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.dispatcher']/interface[@name='DispatcherListener']"
	[global::Android.Runtime.Register ("com/tealium/dispatcher/DispatcherListener", DoNotGenerateAcw=true)]
	internal class IDispatcherListenerInvoker : global::Java.Lang.Object, IDispatcherListener {
		/// <summary>
		/// Keyed by the listener interface name; it backs the class check in Validate and the
		/// managed peer type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tealium/dispatcher/DispatcherListener", typeof (IDispatcherListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		/// <summary>
		/// The null-forgiving operator only suppresses nullability warnings; a null result from
		/// GetObject is still returned as null.
		/// </summary>
		public static global::Com.Torvarel.Dispatcher.IDispatcherListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcherListener> (handle, transfer)!;
		}

		/// <summary>
		/// Throws InvalidCastException naming the actual Java class when the object does not
		/// implement the listener interface, before the base constructor takes the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.tealium.dispatcher.DispatcherListener"));
			return handle;
		}

		public IDispatcherListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so class_ref stays valid
			// across JNI frames, and the local one is deleted right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override void Dispose (bool disposing)
		{
			// The guarded delete plus reset lets Dispose run more than once without freeing the
			// reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		static Delegate? cb_successfulTrack;
#pragma warning disable 0169
		static Delegate GetSuccessfulTrackHandler ()
		{
			if (cb_successfulTrack is null)
				cb_successfulTrack = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SuccessfulTrack);
			return cb_successfulTrack;
		}

		/// <summary>
		/// Called from Java: finds the managed listener for native__this without taking its
		/// reference and invokes SuccessfulTrack.
		/// </summary>
		static void n_SuccessfulTrack (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Dispatcher.IDispatcherListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcherListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SuccessfulTrack ();
		}
#pragma warning restore 0169

		IntPtr id_successfulTrack;
		public void SuccessfulTrack ()
		{
			if (id_successfulTrack == IntPtr.Zero)
				id_successfulTrack = JNIEnv.GetMethodID (class_ref, "successfulTrack", "()V");
			JNIEnv.CallVoidMethod (Handle, id_successfulTrack);
		}

		static Delegate? cb_unsuccessfulTrack_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetUnsuccessfulTrack_Ljava_lang_String_Handler ()
		{
			if (cb_unsuccessfulTrack_Ljava_lang_String_ is null)
				cb_unsuccessfulTrack_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnsuccessfulTrack_Ljava_lang_String_);
			return cb_unsuccessfulTrack_Ljava_lang_String_;
		}

		static void n_UnsuccessfulTrack_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			global::Com.Torvarel.Dispatcher.IDispatcherListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Dispatcher.IDispatcherListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed one; DoNotTransfer leaves the caller's
			// reference for Java to manage.
			string? message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.UnsuccessfulTrack (message);
		}
#pragma warning restore 0169

		IntPtr id_unsuccessfulTrack_Ljava_lang_String_;
		public unsafe void UnsuccessfulTrack (string? message)
		{
			if (id_unsuccessfulTrack_Ljava_lang_String_ == IntPtr.Zero)
				id_unsuccessfulTrack_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "unsuccessfulTrack", "(Ljava/lang/String;)V");
			// NewString creates a local reference for the message, which is deleted after the call
			// so repeated calls do not pile up local references.
			IntPtr native_message = JNIEnv.NewString (message);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_message);
			JNIEnv.CallVoidMethod (Handle, id_unsuccessfulTrack_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_message);
		}
	}

	/// <summary>
	/// Carries the message from an UnsuccessfulTrack call to UnsuccessfulTrackHandler subscribers.
	/// </summary>
	public class UnsuccessfulTrackEventArgs : global::System.EventArgs {
		string message;

		public UnsuccessfulTrackEventArgs (string? message)
		{
			this.message = message!;
		}

		public string? Message {
			get { return message; }
		}
	}

	/// <summary>
	/// Registered under its own Java name so Java can hold it as a listener. The constructor
	/// creates the Java instance through StartCreateInstance and FinishCreateInstance with the
	/// "()V" signature, then stores sender.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/tealium/dispatcher/DispatcherListenerImplementor")]
	internal sealed class IDispatcherListenerImplementor : global::Java.Lang.Object, IDispatcherListener {

		/// <summary>
		/// Passed as the sender argument of every event raised from this object.
		/// </summary>
		object sender;

		public IDispatcherListenerImplementor(object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/tealium/dispatcher/DispatcherListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public	global::System.EventHandler?	SuccessfulTrackHandler;

		public void SuccessfulTrack ()
		{
			// Copying the field to a local before the null check means a handler removed between
			// the check and the call cannot cause a null invocation.
			global::System.EventHandler? handler = this.SuccessfulTrackHandler;
			if (handler != null)
				handler (this.sender, new global::System.EventArgs ());
		}

		public	global::System.EventHandler<UnsuccessfulTrackEventArgs>?	UnsuccessfulTrackHandler;

		/// <summary>
		/// A null message is still wrapped in event args, and Message then returns null.
		/// </summary>
		public void UnsuccessfulTrack (global::System.String? message)
		{
			global::System.EventHandler<UnsuccessfulTrackEventArgs>? handler = this.UnsuccessfulTrackHandler;
			if (handler != null)
				handler (this.sender, new UnsuccessfulTrackEventArgs (message));
		}

#pragma warning disable 0169
		/// <summary>
		/// True only when both handler fields are null, so neither event has a subscriber.
		/// </summary>
		internal static bool __IsEmpty (IDispatcherListenerImplementor value)
		{
			return value.SuccessfulTrackHandler == null && value.UnsuccessfulTrackHandler == null;
		}
#pragma warning restore 0169
	}
}
