using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']"
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerLib", DoNotGenerateAcw=true)]
	public class AppsFlyerLib : global::Java.Lang.Object {
		/// <summary>
		/// The Java AppsFlyerLib class is resolved by this JNI name. The app reaches the one Java
		/// instance through the static Instance getter and calls the instance methods on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/AppsFlyerLib", typeof (AppsFlyerLib));

		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AppsFlyerLib (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe global::Com.Appsflyer.AppsFlyerLib Instance {
			[Register ("getInstance", "()Lcom/appsflyer/AppsFlyerLib;", "")]
			get {
				// The returned local reference passes to the wrapper, which releases it.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lcom/appsflyer/AppsFlyerLib;", null);
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='init' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.appsflyer.AppsFlyerConversionListener'] and parameter[3][@type='android.content.Context']]"
		[Register ("init", "(Ljava/lang/String;Lcom/appsflyer/AppsFlyerConversionListener;Landroid/content/Context;)Lcom/appsflyer/AppsFlyerLib;", "")]
		public unsafe global::Com.Appsflyer.AppsFlyerLib? Init (string? devKey, global::Com.Appsflyer.IAppsFlyerConversionListener? conversionDataListener, global::Android.Content.Context context)
		{
			IntPtr native_devKey = JNIEnv.NewString (devKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_devKey);
				__args [1] = new JniArgumentValue ((conversionDataListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) conversionDataListener).Handle);
				__args [2] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("init.(Ljava/lang/String;Lcom/appsflyer/AppsFlyerConversionListener;Landroid/content/Context;)Lcom/appsflyer/AppsFlyerLib;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_devKey);
				GC.KeepAlive (conversionDataListener);
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='registerConversionListener' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.appsflyer.AppsFlyerConversionListener']]"
		[Register ("registerConversionListener", "(Landroid/content/Context;Lcom/appsflyer/AppsFlyerConversionListener;)V", "")]
		public unsafe void RegisterConversionListener (global::Android.Content.Context context, global::Com.Appsflyer.IAppsFlyerConversionListener? conversionDataListener)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((conversionDataListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) conversionDataListener).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("registerConversionListener.(Landroid/content/Context;Lcom/appsflyer/AppsFlyerConversionListener;)V", this, __args);
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (conversionDataListener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='start' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("start", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe void Start (global::Android.Content.Context context, string? devKey)
		{
			IntPtr native_devKey = JNIEnv.NewString (devKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_devKey);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("start.(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_devKey);
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerLib']/method[@name='logEvent' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("logEvent", "(Landroid/content/Context;Ljava/lang/String;Ljava/util/Map;)V", "")]
		public unsafe void LogEvent (global::Android.Content.Context context, string? eventName, global::System.Collections.Generic.IDictionary<string, Java.Lang.Object>? eventValues)
		{
			// The event values go to Java as a Map local reference, which the finally deletes.
			IntPtr native_eventName = JNIEnv.NewString (eventName);
			IntPtr native_eventValues = global::Android.Runtime.JavaDictionary<string, Java.Lang.Object>.ToLocalJniHandle (eventValues);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_eventName);
				__args [2] = new JniArgumentValue (native_eventValues);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("logEvent.(Landroid/content/Context;Ljava/lang/String;Ljava/util/Map;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_eventName);
				JNIEnv.DeleteLocalRef (native_eventValues);
				GC.KeepAlive (context);
				GC.KeepAlive (eventValues);
			}
		}
	}
}
