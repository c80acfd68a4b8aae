// Stand-in for Google Play services' Android.Gms.Common.GoogleApiAvailability
// (Xamarin.GooglePlayServices.Base): this device has no Google Play services.
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Common
{
	[Register ("com/google/android/gms/common/GoogleApiAvailability", DoNotGenerateAcw = true)]
	public class GoogleApiAvailability : Java.Lang.Object
	{
		GoogleApiAvailability ()
		{
		}

		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability ();

		public virtual int IsGooglePlayServicesAvailable (Context context)
		{
			return ConnectionResult.ServiceMissing;
		}

		public bool IsUserResolvableError (int errorCode)
		{
			return errorCode == ConnectionResult.ServiceMissing;
		}
	}
}
