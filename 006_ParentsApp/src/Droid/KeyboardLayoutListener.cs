using System;
using Android.Graphics;
using Android.Views;
using AndroidX.Lifecycle;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Models.Messenger;
using Rect = Android.Graphics.Rect;
using View = Android.Views.View;

namespace ParentsApp.Droid
{
    public class KeyboardLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private bool wasOpened = false;
        private static readonly double THRESHOLD_HEIGHT = 0.15;
        private int lastContentHeight;
        private MainActivity context;

        public KeyboardLayoutListener(MainActivity context)
        {
            this.context = context;
        }

        public void OnGlobalLayout()
        {
            if (context == null || context.Lifecycle.CurrentState == Lifecycle.State.Destroyed)
            {
                return;
            }
            var isOpen = IsKeyboardVisible(context);
            if (isOpen==wasOpened) { return; }
            wasOpened = isOpen;
            WeakReferenceMessenger.Default.Send(new AndroidKeyBoardLayoutMessage(wasOpened));
        }

        public static bool IsKeyboardVisible(MainActivity activity)
        {
            var viewGroup = GetViewGroup(activity);
            var rootView = GetRootView(activity);
            if (viewGroup == null || rootView == null)
            {
                return false;
            }
            Rect r = new Rect();
            rootView.GetWindowVisibleDisplayFrame(r);
            var rootLocation = new int[2];
            viewGroup.GetLocationOnScreen(rootLocation);
            var screenHeight = rootView.Height;

            return screenHeight - (r.Height() + rootLocation[1]) > screenHeight * THRESHOLD_HEIGHT;
        }

        public static Android.Views.ViewGroup GetViewGroup(MainActivity activity)
        {
            Android.Views.View rootView = activity.FindViewById(16908290);
            if (rootView is Android.Views.ViewGroup viewGroup)
            {
                return viewGroup;
            }

            return null;
        }

        public static Android.Views.View GetRootView(MainActivity activity)
        {
            Android.Views.ViewGroup viewGroup = GetViewGroup(activity);

            if (viewGroup != null)
            {
                return viewGroup.RootView;
            }
            return null;
        }

        public static Android.Views.ViewTreeObserver GetViewTreeObserver(MainActivity activity)
        {
            View rootView = GetRootView(activity);
            if (rootView != null)
            {
                return rootView.ViewTreeObserver;
            }
            return null;
        }
    }
}
