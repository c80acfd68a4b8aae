// Stand-in for AndroidX.Core.Content.ContextCompat (Xamarin.AndroidX.Core).
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace AndroidX.Core.Content
{
	[Register ("androidx/core/content/ContextCompat", DoNotGenerateAcw = true)]
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission (Context context, string permission)
		{
			return context.CheckSelfPermission (permission);
		}
	}
}
