/*
 * Supplies a MauiCustomScrollView for CustomScrollView and lets shared code drive it through
 * delegates. ConnectHandler points the virtual view's ScrollTo and SetScrollEnabled at the
 * platform view's methods. DisconnectHandler sets them back to null, so callers must handle null
 * before a handler connects or after it is removed.
 */
using Android.Content;
using Android.Views;
using CommunityToolkit.Maui.Layouts;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using ParentsApp.Controls;
using ParentsApp.Platforms.Droid.Controls;
using Debug = System.Diagnostics.Debug;

namespace ParentsApp.Platforms.Droid.Handlers;

public class MauiCustomScrollViewHandler : ScrollViewHandler
{
    protected override MauiScrollView CreatePlatformView()
    {
        // FillViewport stretches the child to at least the viewport's height, and the theme
        // wrapper applies the AppCompat overscroll style.
        return new MauiCustomScrollView(new ContextThemeWrapper(MauiContext?.Context, Resource.Style.Widget_AppCompat_OverScroll))
        {
            ClipToOutline = true,
            FillViewport = true,
        };
    }

    protected override void ConnectHandler(MauiScrollView platformView)
    {
        base.ConnectHandler(platformView);
        if (VirtualView is CustomScrollView scrollView && platformView is MauiCustomScrollView customScrollView)
        {
            scrollView.ScrollTo = customScrollView.ScrollWithAnimation;
            scrollView.SetScrollEnabled = customScrollView.SetScrollEnabled;
        }
    }

    protected override void DisconnectHandler(MauiScrollView platformView)
    {
        base.DisconnectHandler(platformView);
        if (VirtualView is CustomScrollView scrollView)
        {
            scrollView.ScrollTo = null;
            scrollView.SetScrollEnabled = null;
        }
    }
}
