// Stand-in for Firebase Analytics' Firebase.Analytics.FirebaseAnalytics (Xamarin.Firebase.Analytics):
// an analytics service, not rebuilt here; a logged event goes nowhere.
using Android.OS;
using Android.Runtime;

namespace Firebase.Analytics
{
	[Register ("com/google/firebase/analytics/FirebaseAnalytics", DoNotGenerateAcw = true)]
	public sealed class FirebaseAnalytics : Java.Lang.Object
	{
		static readonly FirebaseAnalytics instance = new FirebaseAnalytics ();

		FirebaseAnalytics ()
		{
		}

		public static FirebaseAnalytics GetInstance (Android.Content.Context context)
		{
			return instance;
		}

		public void LogEvent (string name, Bundle? parameters)
		{
		}
	}
}
