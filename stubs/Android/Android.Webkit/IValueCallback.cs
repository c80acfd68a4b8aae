// Stand-in for Mono.Android's Android.Webkit.IValueCallback: a callback handed a value when an
// asynchronous call finishes.
using Android.Runtime;

namespace Android.Webkit
{
	[Register ("android/webkit/ValueCallback", DoNotGenerateAcw = true)]
	public interface IValueCallback : IJavaObject
	{
		void OnReceiveValue (Java.Lang.Object? value);
	}
}
