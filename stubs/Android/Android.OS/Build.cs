// Stand-in for Mono.Android's Android.OS.Build: the device build. This stand-in is an Android 14
// device (API level 34).
namespace Android.OS
{
	public class Build
	{
		public class VERSION
		{
			public static string? Release => "14";

			public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
		}
	}
}
