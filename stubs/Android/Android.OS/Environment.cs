// Stand-in for Mono.Android's Android.OS.Environment: the shared storage of the device. It is the
// folder that the EXTERNAL_STORAGE environment variable names (as on Android), else
// <temp>/android-standin/sdcard.
using System.IO;

namespace Android.OS
{
	public class Environment
	{
		public const string DirectoryDcim = "DCIM";
		public const string DirectoryDownloads = "Download";

		internal static string StorageRoot {
			get {
				var root = System.Environment.GetEnvironmentVariable ("EXTERNAL_STORAGE");
				return string.IsNullOrEmpty (root) ? Path.Combine (Path.GetTempPath (), "android-standin", "sdcard") : root;
			}
		}

		public static Java.IO.File? GetExternalStoragePublicDirectory (string? type)
		{
			return new Java.IO.File (Path.Combine (StorageRoot, type ?? string.Empty));
		}
	}
}
