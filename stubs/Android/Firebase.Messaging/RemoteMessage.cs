// Stand-in for Firebase Messaging's Firebase.Messaging.RemoteMessage (Xamarin.Firebase.Messaging): a received push message, named in binding signatures.
using System;
using Android.Runtime;

namespace Firebase.Messaging
{
	[Register ("com/google/firebase/messaging/RemoteMessage", DoNotGenerateAcw = true)]
	public sealed class RemoteMessage : Java.Lang.Object
	{
		internal RemoteMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
