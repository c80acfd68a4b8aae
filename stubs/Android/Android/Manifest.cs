// Stand-in for Mono.Android's Android.Manifest: the names of the Android permissions the app asks for.
namespace Android
{
	public sealed class Manifest
	{
		public sealed class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
