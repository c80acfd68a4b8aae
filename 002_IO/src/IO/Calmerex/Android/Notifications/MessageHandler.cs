/*
 * Adds HandleMessage2 to the partial MessageHandler class. It carries the same Java name and
 * descriptor registration as the three-argument HandleMessage that takes an Intent, but its body
 * makes no JNI call.
 */
using System;
using Java.Lang;
using Firebase.Messaging;
using Android.App;
using Android.Content;

namespace IO.Calmerex.Android.Notifications {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']"
	public sealed partial class MessageHandler : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='io.calmerex.android.notifications']/class[@name='MessageHandler']/method[@name='handleMessage' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.firebase.messaging.RemoteMessage'] and parameter[3][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("handleMessage", "(Landroid/content/Context;Lcom/google/firebase/messaging/RemoteMessage;Landroid/content/Intent;)Z", "")]
		public static bool HandleMessage2 (global::Android.Content.Context context, global::Firebase.Messaging.RemoteMessage message, global::Android.Content.Intent defaultIntent)
		{
			try {
				// Returns false on every call without using context, message or defaultIntent; the
				// finally only keeps those three wrappers reachable until the return.
				return false;
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (message);
				global::System.GC.KeepAlive (defaultIntent);
			}
		}
	}
}
