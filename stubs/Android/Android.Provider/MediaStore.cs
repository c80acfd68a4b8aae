// Stand-in for Mono.Android's Android.Provider.MediaStore: the media collections and their column
// names (see ContentResolver).
namespace Android.Provider
{
	public sealed class MediaStore
	{
		public sealed class Images
		{
			public static class ImageColumns
			{
				public const string DisplayName = "_display_name";
				public const string RelativePath = "relative_path";
			}

			public sealed class Media
			{
				public static Android.Net.Uri? ExternalContentUri { get; } = Android.Net.Uri.Parse ("content://media/external/images/media");

				public static class InterfaceConsts
				{
					public const string DateTaken = "datetaken";
					public const string MimeType = "mime_type";
				}
			}
		}
	}
}
