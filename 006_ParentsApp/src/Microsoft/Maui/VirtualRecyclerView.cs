/*
 * Extends RecyclerView so the host can switch touch scrolling and a fling cap on and off by
 * swapping listeners that the constructor creates once. ScrollCaptureListener watches touches
 * without consuming them, except while the home view auto-scrolls or IsUpdating is set. It stops
 * ancestors from stealing the gesture while the list can scroll. When the list can't scroll and
 * the finger drags up, it pulls the home view's tab to its top coordinate. FlingCaptureListener
 * clamps vertical fling speed.
 */
using System;
using Android.Content;
using Android.Views;
using ParentsApp.Common;

using ParentsApp.Droid.Renderers;
using Android.Widget;
using Microsoft.Maui.Controls;
using AndroidX.RecyclerView.Widget;
using Math = System.Math;

namespace Microsoft.Maui
{
    public class VirtualRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView, IDisposable
    {
        internal VirtualListView virtualView;
        internal Microsoft.Maui.ScrollCaptureListener scrollCaptureListener;
        internal Microsoft.Maui.FlingCaptureListener flingCaptureListener;

        /// <summary>
        /// Must be set before touches arrive, because ScrollCaptureListener reads virtualView on
        /// every touch.
        /// </summary>
        public VirtualListView VirtualView { set => virtualView = value; }
        /// <summary>
        /// While true, the touch listener consumes every event, so the list ignores gestures.
        /// </summary>
        public bool IsUpdating { get; set; }
        public VirtualRecyclerView(Context context) : base(context)
        {
            scrollCaptureListener = new Microsoft.Maui.ScrollCaptureListener(this);
            flingCaptureListener = new Microsoft.Maui.FlingCaptureListener(this);
            SetScrollEnabled(true);
        }

        public new void Dispose()
        {
            base.Dispose();
            System.GC.SuppressFinalize(this);
        }

        public void SetScrollEnabled(bool value)
        {
            try
            {
                var rv = this;
                // The same capture listener instance is reused on re-enable, so its recorded
                // touch-down point carries over.
                if (value) rv.SetOnTouchListener(scrollCaptureListener); else rv.SetOnTouchListener(new ScrollDisabledListener());
            }
            catch (Exception e) { }
        }

        public void SetScrollPosY(int sy) => ScrollTo(0, sy);
        public void SetScrollPosition(int pos)
        {
            // Scrolls by adapter position, not by pixels.
            ScrollToPosition(pos);
        }

        public void IsFlingListener(bool value)
        {
            try
            {
                var rv = this;
                // Passing null removes the cap, so RecyclerView's default fling applies.
                if (value) rv.SetOnFlingListener(flingCaptureListener); else rv.SetOnFlingListener(null);
            }
            catch (Exception e) { }
        }

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            return base.DispatchTouchEvent(ev);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return base.OnInterceptTouchEvent(ev);
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            return base.OnTouchEvent(ev);
        }
    }


    public class FlingCaptureListener : AndroidX.RecyclerView.Widget.RecyclerView.OnFlingListener
    {
        VirtualRecyclerView renderer;
        /// <summary>
        /// The cap is in pixels per second, as RecyclerView reports fling velocity.
        /// </summary>
        readonly int MAX_VELOCITY_Y = 5000;

        public FlingCaptureListener(VirtualRecyclerView renderer)
        {
            this.renderer = renderer;
        }

        public override bool OnFling(int velocityX, int velocityY)
        {
            // For example, velocityY -7200 becomes -5000 and is re-flung. Returning true stops
            // RecyclerView's own fling. The re-entrant call sees 5000, which is not above the cap,
            // so it returns false and RecyclerView flings normally. A velocity of 4000 returns
            // false at once.
            if (Math.Abs(velocityY) > MAX_VELOCITY_Y)
            {
                velocityY = velocityY > 0 ? MAX_VELOCITY_Y : -1 * MAX_VELOCITY_Y;
                renderer.Fling(velocityX, velocityY);
                return true;
            }
            return false;
        }
    }


    public class ScrollCaptureListener : Java.Lang.Object, Android.Views.View.IOnTouchListener
    {
        VirtualRecyclerView renderer;

        /// <summary>
        /// A touch-down point of (0,0) means no down has been recorded.
        /// </summary>
        public float TouchDownX { get; set; }
        public float TouchDownY { get; set; }
        public float TouchMoveX { get; set; }
        public float TouchMoveY { get; set; }

        public ScrollCaptureListener(VirtualRecyclerView renderer)
        {
            this.renderer = renderer;
        }

        public bool OnTouch(Android.Views.View v, MotionEvent ev)
        {
            var homeView = ViewUtil.GetHomeView();
            // Returning true consumes the touch, so the list doesn't scroll during auto-scroll or
            // updates.
            if (homeView != null && homeView.IsAutoScrolling) return true;
            if (renderer.IsUpdating) return true;

            bool canScrollUp = false;
            bool canScrollDown = false;
            var automationId = renderer.virtualView.AutomationId;

            var parent = renderer;
            if (parent != null)
            {
                canScrollUp = parent.CanScrollVertically(-1);
                canScrollDown = parent.CanScrollVertically(1);
            }

            if (ev.Action == MotionEventActions.Down)
            {
                TouchDownX = ev.RawX;
                TouchDownY = ev.RawY;

                if (canScrollDown || canScrollUp)
                {
                    // When the list can scroll in either direction, ancestors are asked not to
                    // intercept, so the list keeps the gesture.
                    v.Parent.RequestDisallowInterceptTouchEvent(true);
                }
            }
            else if (ev.Action == MotionEventActions.Move)
            {
                // If no Down was recorded, the first Move becomes the origin.
                if (TouchDownX == 0 && TouchDownY == 0)
                {
                    TouchDownX = ev.RawX;
                    TouchDownY = ev.RawY;
                }
                else
                {
                    // For example, a Down at RawY 800 and a Move at 650 give TouchMoveY -150,
                    // meaning the finger moved up.
                    TouchMoveX = ev.RawX - TouchDownX;
                    TouchMoveY = ev.RawY - TouchDownY;
                }

                // An upward drag on a list that can't scroll either way is handed to the home
                // view, which snaps its tab to TopYCoord.
                if (!canScrollDown && !(canScrollUp) && TouchMoveY < 0 && homeView != null && homeView.IsTabNearestToDefault(50))
                {
                    homeView.MoveTabToCoordY(homeView.TopYCoord, true);
                }
            }
            else if (ev.Action == MotionEventActions.Up)
            {
                // This resets the sentinel for the next gesture.
                TouchDownX = 0; TouchDownY = 0;
            }

            // Returning false lets RecyclerView's own touch handling run.
            return false;
        }
    }
}
