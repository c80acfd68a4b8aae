// Stand-in for Mono.Android's Android.Views.View: an Android view, with its id, size and parent. The
// views of a window share the window's ViewTreeObserver; the window covers the whole screen and no
// soft keyboard ever covers it.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
		ViewTreeObserver? observer;

		internal View ()
		{
		}

		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public int Id { get; set; }

		public int Width { get; internal set; }

		public int Height { get; internal set; }

		public ViewGroup? Parent { get; internal set; }

		public View RootView => Parent?.RootView ?? this;

		public ViewTreeObserver ViewTreeObserver => Parent?.ViewTreeObserver ?? (observer ??= new ViewTreeObserver ());

		public void GetWindowVisibleDisplayFrame (Rect outRect)
		{
			outRect.Set (0, 0, RootView.Width, RootView.Height);
		}

		public void GetLocationOnScreen (int [] outLocation)
		{
			outLocation [0] = 0;
			outLocation [1] = 0;
		}

		public virtual View? FindViewById (int id)
		{
			return Id == id ? this : null;
		}

		[Register ("android/view/View$OnClickListener", "", "Android.Views.View/IOnClickListenerInvoker")]
		public interface IOnClickListener : IJavaObject, IDisposable
		{
			void OnClick (View? v);
		}

		[Register ("android/view/View$OnTouchListener", "", "Android.Views.View/IOnTouchListenerInvoker")]
		public interface IOnTouchListener : IJavaObject, IDisposable
		{
			bool OnTouch (View? v, MotionEvent? e);
		}
	}
}
