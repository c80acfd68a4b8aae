// Stand-in for Mono.Android's Android.Graphics.Bitmap. No pixels are decoded on this stand-in: a
// bitmap keeps the encoded bytes of the image it was read from, and Compress writes those bytes as
// they are, whatever format is asked for.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		readonly byte [] data;

		internal Bitmap (byte [] data)
		{
			this.data = data;
		}

		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			stream.Write (data, 0, data.Length);
			stream.Flush ();
			return true;
		}

		[Register ("android/graphics/Bitmap$CompressFormat", DoNotGenerateAcw = true)]
		public sealed class CompressFormat : Java.Lang.Enum
		{
			CompressFormat () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
			}

			public static CompressFormat Jpeg { get; } = new CompressFormat ();
		}
	}
}
