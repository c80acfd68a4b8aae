// Stand-in for Mono.Android's Android.Content.ContentResolver, for the media store only: a row
// inserted into a media collection is a file in the device's shared storage (Android.OS.Environment),
// at its "_data" path, else at its relative_path/_display_name; OpenOutputStream writes that file.
using System.Collections.Generic;
using System.IO;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public class ContentResolver : Java.Lang.Object
	{
		readonly Dictionary<string, string> files = new Dictionary<string, string> ();

		internal ContentResolver ()
		{
		}

		public Android.Net.Uri? Insert (Android.Net.Uri url, ContentValues? values)
		{
			var path = values?.GetAsString ("_data")
				?? Path.Combine (Android.OS.Environment.StorageRoot, values?.GetAsString ("relative_path") ?? string.Empty, values?.GetAsString ("_display_name") ?? string.Empty);
			lock (files) {
				var uri = Android.Net.Uri.Parse ($"{url}/{files.Count + 1}");
				files [uri.ToString ()!] = path;
				return uri;
			}
		}

		public Stream? OpenOutputStream (Android.Net.Uri uri)
		{
			string? path;
			lock (files)
				if (!files.TryGetValue (uri.ToString ()!, out path))
					throw new Java.IO.IOException ($"No entry for {uri}");
			Directory.CreateDirectory (Path.GetDirectoryName (path)!);
			return new FileStream (path, FileMode.Create, FileAccess.Write);
		}
	}
}
