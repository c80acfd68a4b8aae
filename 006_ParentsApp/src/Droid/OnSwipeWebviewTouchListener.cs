/*
 * Passes each touch event on the view it is attached to into a GestureDetector whose listener is a
 * CustomSwipeGestureDetector bound to the given WebView.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Java.Lang;
using static Android.Views.GestureDetector;

namespace ParentsApp.Droid;

internal class OnSwipeWebviewTouchListener : Java.Lang.Object, View.IOnTouchListener
{
    GestureDetector mGestureDetector;

    public OnSwipeWebviewTouchListener(Context ctx, WebView webView)
    {
        mGestureDetector = new(ctx, new CustomSwipeGestureDetector(webView));
    }

    public bool OnTouch(View? v, MotionEvent? e)
    {
        // The event counts as consumed only when the detector reports it handled.
        return mGestureDetector.OnTouchEvent(e);
    }
}
