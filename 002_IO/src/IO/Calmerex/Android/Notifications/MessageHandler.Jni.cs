/*
 * Exposes the Java message handler's static entry points to managed code; each overload packs its
 * arguments into a stack-allocated JNI argument array and invokes the Java static method with the
 * same name and descriptor. Messages arrive either as a Firebase RemoteMessage wrapper or as a
 * string dictionary, and the dictionary overloads first convert it to a local java.util.Map
 * reference that is deleted once the call ends. CanHandleMessage and HandleMessage return the Java
 * method's boolean unchanged, and the extract overloads return a wrapped attributes object.
 * Context and Data are the only instance members and read values back from an existing Java
 * handler. The class is partial, and the other part adds HandleMessage2.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Notifications {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']"
	[global::Android.Runtime.RegisterAttribute ("io/calmerex/android/notifications/MessageHandler", DoNotGenerateAcw=true)]
	public sealed partial class MessageHandler : global::Java.Lang.Object {
		/// <summary>
		/// Caches the Java class and its method IDs by JNI name; every static call and both
		/// properties below depend on this class path matching the Java type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/notifications/MessageHandler", typeof (MessageHandler));

		internal static IntPtr class_ref {
			// Raw handle of the Java class, not of an instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let Java.Lang.Object separate calls on this exact type
		/// from calls on a subclass; because the class is sealed, both point at the bound Java
		/// class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only used to wrap a Java handler that already exists; managed code has no way here to
		/// create a new one.
		/// </summary>
		internal MessageHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='canHandleMessage' and count(parameter)=1 and parameter[1][@type='com.google.firebase.messaging.RemoteMessage']]"
		[Register ("canHandleMessage", "(Lcom/google/firebase/messaging/RemoteMessage;)Z", "")]
		public static unsafe bool CanHandleMessage (global::Firebase.Messaging.RemoteMessage message)
		{
			// Overload for a Firebase RemoteMessage; the result is whatever boolean the Java
			// method returns.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null message becomes a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				// A static invoke needs no instance, so only the argument array is passed.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("canHandleMessage.(Lcom/google/firebase/messaging/RemoteMessage;)Z", __args);
				return __rm;
			} finally {
				// Keeps the RemoteMessage wrapper alive until the Java call has finished with its
				// handle.
				GC.KeepAlive (message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='canHandleMessage' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("canHandleMessage", "(Ljava/util/Map;)Z", "")]
		public static unsafe bool CanHandleMessage (global::System.Collections.Generic.IDictionary<string, string>? data)
		{
			// ToLocalJniHandle yields a local reference to a java.util.Map for data; this method
			// owns it and must delete it.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("canHandleMessage.(Ljava/util/Map;)Z", __args);
				return __rm;
			} finally {
				// The local Map reference is deleted before KeepAlive releases data, and both run
				// even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_data);
				GC.KeepAlive (data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='copyInfoToIntent' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;'] and parameter[2][@type='android.content.Intent']]"
		[global::System.Obsolete (@"deprecated")]
		[Register ("copyInfoToIntent", "(Ljava/util/Map;Landroid/content/Intent;)V", "")]
		public static unsafe void CopyInfoToIntent (global::System.Collections.Generic.IDictionary<string, string>? data, global::Android.Content.Intent? intent)
		{
			// Passes a string map together with an Intent to the Java method; the method returns
			// nothing, so any outcome is seen only in the Java objects themselves.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_data);
				// A null intent is passed as Java null, as for every other object argument in this
				// class.
				__args [1] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				_members.StaticMethods.InvokeVoidMethod ("copyInfoToIntent.(Ljava/util/Map;Landroid/content/Intent;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_data);
				GC.KeepAlive (data);
				GC.KeepAlive (intent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='extractCalmerexAttributes' and count(parameter)=1 and parameter[1][@type='com.google.firebase.messaging.RemoteMessage']]"
		[Register ("extractCalmerexAttributes", "(Lcom/google/firebase/messaging/RemoteMessage;)Lio/calmerex/android/notifications/CalmerexAttributes;", "")]
		public static unsafe global::IO.Calmerex.Android.Notifications.CalmerexAttributes ExtractCalmerexAttributes (global::Firebase.Messaging.RemoteMessage message)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				// Calls the Java static method whose descriptor takes a RemoteMessage; the
				// descriptor string alone picks between the two extract overloads.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("extractCalmerexAttributes.(Lcom/google/firebase/messaging/RemoteMessage;)Lio/calmerex/android/notifications/CalmerexAttributes;", __args);
				// GetObject takes ownership of the returned local reference and wraps it as an
				// attributes object.
				return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Notifications.CalmerexAttributes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='extractCalmerexAttributes' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("extractCalmerexAttributes", "(Ljava/util/Map;)Lio/calmerex/android/notifications/CalmerexAttributes;", "")]
		public static unsafe global::IO.Calmerex.Android.Notifications.CalmerexAttributes ExtractCalmerexAttributes (global::System.Collections.Generic.IDictionary<string, string>? data)
		{
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				// Same call as the RemoteMessage overload, except the input is the converted Map
				// and the descriptor names java.util.Map.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("extractCalmerexAttributes.(Ljava/util/Map;)Lio/calmerex/android/notifications/CalmerexAttributes;", __args);
				return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Notifications.CalmerexAttributes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Map reference cleanup mirrors the other dictionary overloads.
				JNIEnv.DeleteLocalRef (native_data);
				GC.KeepAlive (data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.firebase.messaging.RemoteMessage']]"
		[Register ("handleMessage", "(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;)Z", "")]
		public static unsafe bool HandleMessage (global::Android.Content.Context context, global::Firebase.Messaging.RemoteMessage message)
		{
			// Smallest RemoteMessage overload: only the context and the message reach Java.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("handleMessage.(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;)Z", __args);
				return __rm;
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.firebase.messaging.RemoteMessage'] and parameter[3][@type='android.app.Notification']]"
		[Register ("handleMessage", "(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;Landroid/app/Notification;)Z", "")]
		public static unsafe bool HandleMessage (global::Android.Content.Context context, global::Firebase.Messaging.RemoteMessage message, global::Android.App.Notification notification)
		{
			// Adds a Notification as the third argument; its null check sends a zero handle for a
			// missing notification.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				__args [2] = new JniArgumentValue ((notification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notification).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("handleMessage.(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;Landroid/app/Notification;)Z", __args);
				return __rm;
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (message);
				GC.KeepAlive (notification);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.firebase.messaging.RemoteMessage'] and parameter[3][@type='android.app.Notification'] and parameter[4][@type='android.content.Intent']]"
		[Register ("handleMessage", "(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;Landroid/app/Notification;Landroid/content/Intent;)Z", "")]
		public static unsafe bool HandleMessage (global::Android.Content.Context context, global::Firebase.Messaging.RemoteMessage message, global::Android.App.Notification? notification, global::Android.Content.Intent defaultIntent)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Argument slots follow the descriptor order context, message, notification,
				// intent; swapping any two passes objects of the wrong Java type.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				// This overload marks notification as nullable, and a null one arrives in Java as
				// null.
				__args [2] = new JniArgumentValue ((notification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notification).Handle);
				__args [3] = new JniArgumentValue ((defaultIntent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultIntent).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("handleMessage.(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;Landroid/app/Notification;Landroid/content/Intent;)Z", __args);
				return __rm;
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (message);
				GC.KeepAlive (notification);
				GC.KeepAlive (defaultIntent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.firebase.messaging.RemoteMessage'] and parameter[3][@type='android.content.Intent']]"
		[Register ("handleMessage", "(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;Landroid/content/Intent;)Z", "")]
		public static unsafe bool HandleMessage (global::Android.Content.Context context, global::Firebase.Messaging.RemoteMessage message, global::Android.Content.Intent defaultIntent)
		{
			// Takes an Intent in the third slot with no Notification; the descriptor, not the C#
			// parameter list, is what selects this Java overload.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				__args [2] = new JniArgumentValue ((defaultIntent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultIntent).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("handleMessage.(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;Landroid/content/Intent;)Z", __args);
				return __rm;
			} finally {
				// Every object argument stays reachable until the Java method has returned.
				GC.KeepAlive (context);
				GC.KeepAlive (message);
				GC.KeepAlive (defaultIntent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("handleMessage", "(Landroid/content/Context;Ljava/util/Map;)Z", "")]
		public static unsafe bool HandleMessage (global::Android.Content.Context context, global::System.Collections.Generic.IDictionary<string, string>? data)
		{
			// Map-based counterpart of the two-argument RemoteMessage overload; the dictionary is
			// converted before the try, so the finally always has a handle to delete.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The converted Map handle goes in the second slot, where the RemoteMessage
				// variants put the message.
				__args [1] = new JniArgumentValue (native_data);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("handleMessage.(Landroid/content/Context;Ljava/util/Map;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_data);
				GC.KeepAlive (context);
				GC.KeepAlive (data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;'] and parameter[3][@type='android.app.Notification']]"
		[Register ("handleMessage", "(Landroid/content/Context;Ljava/util/Map;Landroid/app/Notification;)Z", "")]
		public static unsafe bool HandleMessage (global::Android.Content.Context context, global::System.Collections.Generic.IDictionary<string, string>? data, global::Android.App.Notification notification)
		{
			// Map version of the Notification overload; the same convert-then-delete lifetime for
			// the Map applies.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue ((notification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notification).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("handleMessage.(Landroid/content/Context;Ljava/util/Map;Landroid/app/Notification;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_data);
				GC.KeepAlive (context);
				GC.KeepAlive (data);
				GC.KeepAlive (notification);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;'] and parameter[3][@type='android.app.Notification'] and parameter[4][@type='android.content.Intent']]"
		[Register ("handleMessage", "(Landroid/content/Context;Ljava/util/Map;Landroid/app/Notification;Landroid/content/Intent;)Z", "")]
		public static unsafe bool HandleMessage (global::Android.Content.Context context, global::System.Collections.Generic.IDictionary<string, string>? data, global::Android.App.Notification? notification, global::Android.Content.Intent defaultIntent)
		{
			// Largest Map overload, taking context, data, notification and defaultIntent in
			// descriptor order.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue ((notification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notification).Handle);
				__args [3] = new JniArgumentValue ((defaultIntent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultIntent).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("handleMessage.(Landroid/content/Context;Ljava/util/Map;Landroid/app/Notification;Landroid/content/Intent;)Z", __args);
				return __rm;
			} finally {
				// Only the Map needs an explicit delete; the other three handles belong to their
				// managed wrappers, which the KeepAlive calls below hold until here.
				JNIEnv.DeleteLocalRef (native_data);
				GC.KeepAlive (context);
				GC.KeepAlive (data);
				GC.KeepAlive (notification);
				GC.KeepAlive (defaultIntent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;'] and parameter[3][@type='android.content.Intent']]"
		[Register ("handleMessage", "(Landroid/content/Context;Ljava/util/Map;Landroid/content/Intent;)Z", "")]
		public static unsafe bool HandleMessage (global::Android.Content.Context context, global::System.Collections.Generic.IDictionary<string, string>? data, global::Android.Content.Intent defaultIntent)
		{
			// Map version of the Intent overload without a Notification.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue ((defaultIntent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultIntent).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("handleMessage.(Landroid/content/Context;Ljava/util/Map;Landroid/content/Intent;)Z", __args);
				return __rm;
			} finally {
				// Same cleanup order as the other Map overloads: delete the Map reference, then
				// keep the wrappers alive until this point.
				JNIEnv.DeleteLocalRef (native_data);
				GC.KeepAlive (context);
				GC.KeepAlive (data);
				GC.KeepAlive (defaultIntent);
			}
		}

		/// <summary>
		/// Reads the Java handler's context each time it is accessed; the property has no setter.
		/// </summary>
		public unsafe global::Android.Content.Context? Context {
			[Register ("getContext", "()Landroid/content/Context;", "")] get {
				// Nonvirtual call with a null argument array because getContext takes no
				// parameters; GetObject wraps the returned local reference and takes ownership of
				// it.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getContext.()Landroid/content/Context;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::System.Collections.Generic.IDictionary<string, string>? Data {
			[Register ("getData", "()Ljava/util/Map;", "")] get {
				// FromJniHandle wraps the Java Map returned by getData as a managed dictionary and
				// takes ownership of the local reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getData.()Ljava/util/Map;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
