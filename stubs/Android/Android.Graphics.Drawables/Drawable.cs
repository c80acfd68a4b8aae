// Stand-in for Mono.Android's Android.Graphics.Drawables.Drawable: something drawable, here the
// bitmap it was decoded to.
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public class Drawable : Java.Lang.Object
	{
		internal Drawable (Bitmap bitmap)
		{
		}
	}
}
