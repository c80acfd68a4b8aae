// Stand-in for Firebase Crashlytics' Firebase.Crashlytics.FirebaseCrashlytics (Xamarin.Firebase.Crashlytics):
// a crash-report service, not rebuilt here. Custom keys are kept; a recorded exception is written
// to the log (Android.Util.Log, standard error) with them instead of being sent.
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Util;

namespace Firebase.Crashlytics
{
	[Register ("com/google/firebase/crashlytics/FirebaseCrashlytics", DoNotGenerateAcw = true)]
	public sealed class FirebaseCrashlytics : Java.Lang.Object
	{
		readonly Dictionary<string, string?> keys = new Dictionary<string, string?> ();

		FirebaseCrashlytics ()
		{
		}

		public static FirebaseCrashlytics Instance { get; } = new FirebaseCrashlytics ();

		public void SetCustomKey (string key, string? value)
		{
			lock (keys)
				keys [key] = value;
		}

		public void RecordException (Java.Lang.Throwable throwable)
		{
			var exception = throwable.InnerException ?? throwable;
			lock (keys)
				Log.Error ("FirebaseCrashlytics", $"Non-fatal exception recorded: {exception.GetType ().FullName}: {exception.Message}\n"
					+ string.Join ("\n", keys.Select (pair => $"  {pair.Key} = {pair.Value}")));
		}
	}
}
