/*
 * Wraps a Java attributes object so managed code can read and write its six fields and call its
 * copy and load methods through JNI. Each property goes to the Java field on every access and
 * nothing is cached on the managed side, so two reads can differ if Java code changes the field in
 * between. All field and method lookups go through the shared static _members table, keyed by JNI
 * name and descriptor strings that must match the Java class exactly. The only constructor wraps
 * an existing Java reference, which is how Copy, Load and MessageHandler's extract methods produce
 * instances.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Calmerex.Android.Notifications {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']"
	[global::Android.Runtime.RegisterAttribute ("io/calmerex/android/notifications/CalmerexAttributes", DoNotGenerateAcw=true)]
	public sealed class CalmerexAttributes : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']/field[@name='body']"
		[Register ("body")]
		public string Body {
			get {
				// GetObjectValue finds the field by its "name.descriptor" key and returns a new
				// local reference; TransferLocalRef lets GetString read the characters and then
				// release that reference, so repeated reads do not pile up local references.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("body.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The Java string exists as a local reference only for the store; the field holds
				// its own reference afterwards, so the finally can delete this one even if
				// SetValue throws.
				IntPtr native_value__ = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("body.Ljava/lang/String;", this, new JniObjectReference (native_value__));
				} finally {
					JNIEnv.DeleteLocalRef (native_value__);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']/field[@name='channel']"
		[Register ("channel")]
		public string Channel {
			get {
				// Same read pattern as Body, differing only in the field key.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("channel.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value__ = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("channel.Ljava/lang/String;", this, new JniObjectReference (native_value__));
				} finally {
					JNIEnv.DeleteLocalRef (native_value__);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']/field[@name='fileUrl']"
		[Register ("fileUrl")]
		public string FileUrl {
			get {
				// The key "fileUrl" is case-sensitive and must match the Java field name exactly,
				// or the lookup fails at run time.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("fileUrl.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value__ = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("fileUrl.Ljava/lang/String;", this, new JniObjectReference (native_value__));
				} finally {
					JNIEnv.DeleteLocalRef (native_value__);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']/field[@name='link']"
		[Register ("link")]
		public string Link {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("link.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Same create, store and delete sequence as the other string setters.
				IntPtr native_value__ = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("link.Ljava/lang/String;", this, new JniObjectReference (native_value__));
				} finally {
					JNIEnv.DeleteLocalRef (native_value__);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']/field[@name='sound']"
		[Register ("sound")]
		public bool Sound {
			get {
				// Boolean fields use the descriptor Z and travel by value, so unlike the string
				// properties no JNI reference is created or freed.
				return _members.InstanceFields.GetBooleanValue ("sound.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("sound.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']/field[@name='title']"
		[Register ("title")]
		public string Title {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("title.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value__ = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("title.Ljava/lang/String;", this, new JniObjectReference (native_value__));
				} finally {
					JNIEnv.DeleteLocalRef (native_value__);
				}
			}
		}

		/// <summary>
		/// Resolves the Java class by its JNI path and caches field and method IDs for it; every
		/// accessor and method in this class goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/calmerex/android/notifications/CalmerexAttributes", typeof (CalmerexAttributes));

		internal static IntPtr class_ref {
			// Raw handle of the Java class itself, not of any instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java.Lang.Object uses ThresholdClass and ThresholdType to tell a call on this exact type
		/// from one on a managed subclass; the class is sealed, so both resolve to the bound Java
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
		/// Called by the runtime when it wraps a Java reference; transfer decides whether the
		/// wrapper takes over the passed reference or makes its own.
		/// </summary>
		internal CalmerexAttributes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']/method[@name='copy' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String']]"
		[Register ("copy", "(Ljava/lang/String;Ljava/lang/String;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lio/calmerex/android/notifications/CalmerexAttributes;", "")]
		public unsafe global::IO.Calmerex.Android.Notifications.CalmerexAttributes Copy (string? title, string? body, bool sound, string? channel, string? link, string? type, string? fileUrl)
		{
			// All six Java strings are created before the try, and the finally deletes each of
			// them whatever the call's outcome.
			IntPtr native_title = JNIEnv.NewString (title);
			IntPtr native_body = JNIEnv.NewString (body);
			IntPtr native_channel = JNIEnv.NewString (channel);
			IntPtr native_link = JNIEnv.NewString (link);
			IntPtr native_type = JNIEnv.NewString (type);
			IntPtr native_fileUrl = JNIEnv.NewString (fileUrl);
			try {
				// Slots must follow the descriptor's order: title, body, sound, channel, link,
				// type, fileUrl. Sound sits third as a primitive Z, so moving any argument breaks
				// the match with the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_title);
				__args [1] = new JniArgumentValue (native_body);
				__args [2] = new JniArgumentValue (sound);
				__args [3] = new JniArgumentValue (native_channel);
				__args [4] = new JniArgumentValue (native_link);
				__args [5] = new JniArgumentValue (native_type);
				__args [6] = new JniArgumentValue (native_fileUrl);
				// The nonvirtual invoke runs this class's own copy rather than any override; the
				// returned local reference is handed to GetObject, which takes ownership of it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Ljava/lang/String;Ljava/lang/String;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lio/calmerex/android/notifications/CalmerexAttributes;", this, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Notifications.CalmerexAttributes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_title);
				JNIEnv.DeleteLocalRef (native_body);
				JNIEnv.DeleteLocalRef (native_channel);
				JNIEnv.DeleteLocalRef (native_link);
				JNIEnv.DeleteLocalRef (native_type);
				JNIEnv.DeleteLocalRef (native_fileUrl);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='CalmerexAttributes']/method[@name='load' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("load", "(Lorg/json/JSONObject;)Lio/calmerex/android/notifications/CalmerexAttributes;", "")]
		public unsafe global::IO.Calmerex.Android.Notifications.CalmerexAttributes? Load (global::Org.Json.JSONObject? jsonObject)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null JSONObject is passed as a zero handle, which Java sees as null; what load
				// does with it is decided on the Java side.
				__args [0] = new JniArgumentValue ((jsonObject == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonObject).Handle);
				// Unlike Copy, this call dispatches virtually, so a Java subclass's override of
				// load would run.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("load.(Lorg/json/JSONObject;)Lio/calmerex/android/notifications/CalmerexAttributes;", this, __args);
				return global::Java.Lang.Object.GetObject<global::IO.Calmerex.Android.Notifications.CalmerexAttributes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed JSONObject wrapper reachable until the Java call returns, so
				// its handle is not collected or finalized mid-call.
				GC.KeepAlive (jsonObject);
			}
		}
	}
}
