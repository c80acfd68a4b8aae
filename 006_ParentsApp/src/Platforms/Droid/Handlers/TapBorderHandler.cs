/*
 * Gives a TapBorder a native click listener. The listener is built when the platform view is
 * created, attached on connect and removed on disconnect, so create must run before connect.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using ParentsApp.Controls;

namespace ParentsApp.Platforms.Droid.Handlers;

/// <summary>
/// TapBorder用ハンドラー
/// </summary>
public class TapBorderHandler : BorderHandler
{
    internal TapBorderClickListener clickListener;

    /// <inheritdoc/>
    protected override ContentViewGroup CreatePlatformView()
    {
        // The control is cast with as, so a non-TapBorder view yields a listener holding null that
        // ignores clicks.
        clickListener = new TapBorderClickListener(this.VirtualView as TapBorder);
        return base.CreatePlatformView();
    }

    /// <inheritdoc />
    protected override void ConnectHandler(ContentViewGroup platformView)
    {
        base.ConnectHandler(platformView);
        platformView.SetOnClickListener(clickListener);
    }

    /// <inheritdoc />
    protected override void DisconnectHandler(ContentViewGroup platformView)
    {
        try
        {
            // Any exception from clearing the listener is swallowed so the base disconnect always
            // runs.
            platformView.SetOnClickListener(null);
        }
        catch (Exception)
        {
        }

        base.DisconnectHandler(platformView);
    }
}
