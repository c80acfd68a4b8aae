// Stand-in for Mono.Android's Android.Views.Window: an Android window. An activity's window is a
// decor view the size of the screen (1080 x 2340) holding the content view (android.R.id.content).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public abstract class Window : Java.Lang.Object
	{
		protected Window (Context context)
		{
		}

		protected Window (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public abstract View DecorView { get; }

		public virtual bool RequestFeature (WindowFeatures featureId)
		{
			return true;
		}

		public View? FindViewById (int id)
		{
			return DecorView.FindViewById (id);
		}

		internal sealed class PhoneWindow : Window
		{
			const int Content = 0x01020002;

			readonly ViewGroup decor = new ViewGroup { Width = 1080, Height = 2340 };

			public PhoneWindow (Context context) : base (context)
			{
				decor.AddView (new ViewGroup { Id = Content, Width = decor.Width, Height = decor.Height });
			}

			public override View DecorView => decor;
		}
	}
}
