// Stand-in for Mono.Android's Android.Views.OrientationEventListener: told the device's angle from
// its sensor. This stand-in has no orientation sensor, so a listener is never called.
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/OrientationEventListener", DoNotGenerateAcw = true)]
	public abstract class OrientationEventListener : Java.Lang.Object
	{
		public const int OrientationUnknown = -1;

		protected OrientationEventListener (Context? context)
		{
		}

		public virtual bool CanDetectOrientation () => false;

		public virtual void Enable ()
		{
		}

		public virtual void Disable ()
		{
		}

		public abstract void OnOrientationChanged (int orientation);
	}
}
