// Stand-in for Mono.Android's Android.Graphics.ImageDecoder (API 28+): reads an image file into a
// Bitmap (its bytes, see Bitmap) or a Drawable. As on Android, a file that can't be read throws
// an IOException.
using System.IO;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/ImageDecoder", DoNotGenerateAcw = true)]
	public sealed class ImageDecoder : Java.Lang.Object
	{
		public static Source CreateSource (Java.IO.File file)
		{
			return new Source (file.AbsolutePath);
		}

		public static Bitmap DecodeBitmap (Source src)
		{
			return new Bitmap (src.Read ());
		}

		public static Drawable DecodeDrawable (Source src)
		{
			return new Drawable (DecodeBitmap (src));
		}

		[Register ("android/graphics/ImageDecoder$Source", DoNotGenerateAcw = true)]
		public sealed class Source : Java.Lang.Object
		{
			readonly string path;

			internal Source (string path)
			{
				this.path = path;
			}

			internal byte [] Read ()
			{
				if (!File.Exists (path))
					throw new Java.IO.IOException ($"{path}: open failed: ENOENT (No such file or directory)");
				return File.ReadAllBytes (path);
			}
		}
	}
}
