// Stand-in for Firebase's Firebase.FirebaseApp (Xamarin.Firebase.Common): the Firebase services of
// the app, not rebuilt here; the app is made once and the services behind it do nothing.
using Android.Content;
using Android.Runtime;

namespace Firebase
{
	[Register ("com/google/firebase/FirebaseApp", DoNotGenerateAcw = true)]
	public class FirebaseApp : Java.Lang.Object
	{
		static FirebaseApp? instance;

		FirebaseApp ()
		{
		}

		public static FirebaseApp? InitializeApp (Context context)
		{
			return instance ??= new FirebaseApp ();
		}
	}
}
