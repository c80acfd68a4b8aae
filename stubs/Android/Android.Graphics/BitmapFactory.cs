// Stand-in for Mono.Android's Android.Graphics.BitmapFactory: reads an image into a Bitmap (its
// bytes, see Bitmap). As on Android, null when there is nothing to read.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
	public class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap? DecodeFile (string? pathName)
		{
			if (pathName == null || !File.Exists (pathName))
				return null;
			var data = File.ReadAllBytes (pathName);
			return DecodeByteArray (data, 0, data.Length);
		}

		public static Bitmap? DecodeByteArray (byte [] data, int offset, int length)
		{
			return length > 0 ? new Bitmap (data.AsSpan (offset, length).ToArray ()) : null;
		}
	}
}
