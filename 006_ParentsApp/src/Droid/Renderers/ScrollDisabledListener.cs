using Android.Views;
using View = Android.Views.View;

namespace ParentsApp.Droid.Renderers
{
    /// <summary>
    /// スクロールを無効化するリスナーです。
    /// </summary>
    public class ScrollDisabledListener : Java.Lang.Object, View.IOnTouchListener
    {
        /// <summary>
        /// スクロールを無効化します。
        /// </summary>
        /// <param name="v">View</param>
        /// <param name="e">MotionEvent</param>
        /// <returns>True 固定</returns>
        public bool OnTouch(View? v, MotionEvent? e)
        {
            // Every touch is consumed, so the view gets no drag or tap of its own.
            return true;
        }
    }
}
