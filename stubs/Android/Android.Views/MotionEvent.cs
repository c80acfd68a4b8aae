// Stand-in for Mono.Android's Android.Views.MotionEvent: a touch event, named in listener signatures.
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed class MotionEvent : Java.Lang.Object
	{
		public MotionEventActions Action { get; internal set; }
	}
}
