/*
 * Builds an Android entry with no visible background, black text and a gray hint for
 * BorderlessCustomEntry controls. CreatePlatformView styles the native AppCompatEditText, installs
 * a selection callback that strips clipboard actions from password fields, and records the
 * clear-button setting. ConnectHandler runs afterwards and reads that recorded value to decide
 * whether to attach a touch listener that empties the text when the trailing drawable is pressed.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.AppCompat.App;
using Java.Lang;
using Microsoft.Maui.Handlers;
using ParentsApp.Controls;
using ParentsApp.Droid;
using ParentsApp.Views.Base;
using Color = Android.Graphics.Color;
using EntryHandler = Microsoft.Maui.Handlers.EntryHandler;
using View = Android.Views.View;

namespace ParentsApp.Platforms.Droid.Handlers;

public class BorderlessCustomEntryHandler : EntryHandler
{
    /// <summary>
    /// Copied from the virtual view in CreatePlatformView and read in ConnectHandler, so it depends
    /// on creation running before connection.
    /// </summary>
    private Microsoft.Maui.ClearButtonVisibility clearButtonVisibility;

    protected override AndroidX.AppCompat.Widget.AppCompatEditText CreatePlatformView()
    {
        var platformView = new AndroidX.AppCompat.Widget.AppCompatEditText(Context);
        var formElement = VirtualView as BorderlessCustomEntry;
        platformView.SetBackgroundColor(Color.Transparent);
        platformView.SetTextColor(Color.Black);
        platformView.SetHintTextColor(Color.Gray);
        // A transparent tint list stops the AppCompat background tint from coloring the
        // transparent background.
        platformView.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Color.Transparent);
        var isInputPassword = formElement.IsPassword;
        platformView.CustomSelectionActionModeCallback = new CallbackHideMenuTab(isInputPassword);
        if (isInputPassword)
        {
            // Turning off long press on password fields stops a long tap from opening the
            // selection menu.
            platformView.LongClickable = false;
        }
        clearButtonVisibility = formElement.ClearButtonVisibility;

        return platformView;
    }

    protected override void ConnectHandler(AndroidX.AppCompat.Widget.AppCompatEditText platformView)
    {
        base.ConnectHandler(platformView);

        if (clearButtonVisibility == Microsoft.Maui.ClearButtonVisibility.WhileEditing)
        {
            var touchListener = new ClearButtonClickListener();
            platformView.SetOnTouchListener(touchListener);
        }
    }
}

class ClearButtonClickListener : Java.Lang.Object, View.IOnTouchListener
{
    public bool OnTouch(View v, MotionEvent ev)
    {
        // Only the initial press is checked, and index 2 of the compound drawables is the
        // right-side one. Example: in a 400 px wide view with a 48 px drawable, any press at x of
        // 352 or more clears the text.
        if (ev.Action == MotionEventActions.Down)
        {
            var et = (AndroidX.AppCompat.Widget.AppCompatEditText)v;
            et.GetCompoundDrawables();
            if (et.GetCompoundDrawables()[2] != null)
            {
                var drawableWith =
                    et.GetCompoundDrawables()[2].Bounds.Width();
                // The X of the event is view-relative, so it is compared with the view's own
                // width.
                if (ev.GetX() >= (et.Width - drawableWith))
                {
                    et.Text = "";
                }
            }
        }
        // Returning false leaves the event unconsumed, so normal focus and cursor handling still
        // run.
        return false;
    }
}

public class CallbackHideMenuTab : Java.Lang.Object, ActionMode.ICallback
{
    bool isInputPassword;
    public CallbackHideMenuTab(bool isInputPassword)
    {
        this.isInputPassword = isInputPassword;
    }
    public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
    {
        return false;
    }

    public bool OnCreateActionMode(ActionMode mode, IMenu menu)
    {
        // For password fields the cut, paste, copy and share items are removed, and returning true
        // still creates the action mode with whatever items remain.
        if (isInputPassword && menu is not null)
        {
            // Remove menu: cut, paste, copy, share
            menu.RemoveItem(Android.Resource.Id.Cut);
            menu.RemoveItem(Android.Resource.Id.Paste);
            menu.RemoveItem(Android.Resource.Id.Copy);
            menu.RemoveItem(Android.Resource.Id.ShareText);
        }
        return true;
    }

    public void OnDestroyActionMode(ActionMode mode)
    {
    }

    public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
    {
        // Returning false tells Android the menu was not changed during preparation.
        return false;
    }
}
