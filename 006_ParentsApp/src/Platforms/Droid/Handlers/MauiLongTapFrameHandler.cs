/*
 * Gives a LongTapFrame Android tap and long-press handling on top of MAUI's border handler. Two
 * listeners holding the virtual frame are built in CreatePlatformView, attached in ConnectHandler,
 * and detached in DisconnectHandler before the base cleanup. Each listener forwards its event to
 * OnClick or OnLongTap on the frame.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using ParentsApp.Controls;
using ParentsApp.Droid;
using static Microsoft.Maui.Controls.VisualStateManager;
using View = Android.Views.View;

namespace ParentsApp.Platforms.Droid.Handlers;
public class MauiLongTapFrameHandler : BorderHandler
{
    internal LongTapFrameClickListener clickListener;
    internal LongTapFrameLongTouchListener longTouchListener;


    protected override ContentViewGroup CreatePlatformView()
    {
        // VirtualView is already set when the platform view is created. If it is not a
        // LongTapFrame, both listeners hold null and ignore events.
        clickListener = new LongTapFrameClickListener(this.VirtualView as LongTapFrame);
        longTouchListener = new LongTapFrameLongTouchListener(this.VirtualView as LongTapFrame);

        return base.CreatePlatformView();
    }


    protected override void ConnectHandler(ContentViewGroup platformView)
    {
        base.ConnectHandler(platformView);
        platformView.SetOnClickListener(this.clickListener);
        platformView.SetOnLongClickListener(this.longTouchListener);
    }


    protected override void DisconnectHandler(ContentViewGroup platformView)
    {
        // Each detach has its own try, so a failure in one still lets the other detach and
        // base.DisconnectHandler run.
        try
        {
            platformView.SetOnClickListener(null);
        }
        catch (Exception) { }
        try
        {
            platformView.SetOnLongClickListener(null);
        }
        catch (Exception) { }

        base.DisconnectHandler(platformView);
    }

    public LongTapFrame GetVirtualView()
    {
        return this.VirtualView as LongTapFrame;
    }
}

class LongTapFrameClickListener : Java.Lang.Object, View.IOnClickListener
{
    private LongTapFrame renderer;

    public LongTapFrameClickListener(LongTapFrame renderer)
    {
        this.renderer = renderer;
    }

    void View.IOnClickListener.OnClick(View v)
    {
        renderer?.OnClick();
    }
}

class LongTapFrameLongTouchListener : Java.Lang.Object, View.IOnLongClickListener
{
    private LongTapFrame renderer;

    public LongTapFrameLongTouchListener(LongTapFrame renderer)
    {
        this.renderer = renderer;
    }

    public bool OnLongClick(View v)
    {
        renderer?.OnLongTap();
        // Returning true consumes the long press, so Android does not also deliver a click for it.
        return true;
    }
}
