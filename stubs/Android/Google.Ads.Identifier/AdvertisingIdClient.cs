// Stand-in for Google Play services' advertising-id client (Xamarin.GooglePlayServices.Ads.Identifier),
// in the namespace the app names. There are no Google Play services on this stand-in, so asking for
// the advertising id fails as it does on such a device.
using Android.Content;
using Android.Runtime;

namespace Google.Ads.Identifier
{
	[Register ("com/google/android/gms/ads/identifier/AdvertisingIdClient", DoNotGenerateAcw = true)]
	public class AdvertisingIdClient : Java.Lang.Object
	{
		public static Info GetAdvertisingIdInfo (Context context)
		{
			throw new Java.IO.IOException ("Google Play services not available");
		}

		[Register ("com/google/android/gms/ads/identifier/AdvertisingIdClient$Info", DoNotGenerateAcw = true)]
		public sealed class Info : Java.Lang.Object
		{
			Info ()
			{
			}

			public string? Id { get; }

			public bool IsLimitAdTrackingEnabled { get; }
		}
	}
}
