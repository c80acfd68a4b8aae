// Stand-in for Firebase Messaging's Firebase.Messaging.FirebaseMessagingService (Xamarin.Firebase.Messaging):
// the base of the service that receives push messages. No push message reaches this stand-in by itself.
using System;
using Android.Runtime;

namespace Firebase.Messaging
{
	[Register ("com/google/firebase/messaging/FirebaseMessagingService", DoNotGenerateAcw = true)]
	public class FirebaseMessagingService : Android.App.Service
	{
		public FirebaseMessagingService ()
		{
		}

		protected FirebaseMessagingService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
