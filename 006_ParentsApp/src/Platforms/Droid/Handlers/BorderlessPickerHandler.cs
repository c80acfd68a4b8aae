/*
 * Makes Android pickers that use BorderlessPickerHandler borderless and centered by adding a step
 * to MAUI's shared picker property mapper. The step clears the background and its tint, removes
 * padding, centers the content horizontally and sets the hint color to black.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.AppCompat.App;
using Java.Lang;
using Microsoft.Maui.Handlers;
using ParentsApp.Controls;
using ParentsApp.Droid;
using ParentsApp.Models.Article;
using ParentsApp.Views.Base;
using Color = Android.Graphics.Color;
using PickerHandler = Microsoft.Maui.Handlers.PickerHandler;

namespace ParentsApp.Platforms.Droid.Handlers;

public class BorderlessPickerHandler : PickerHandler
{
    /// <summary>
    /// A static constructor runs once, before the first handler of this type is built, so the
    /// mapping is appended a single time.
    /// </summary>
    static BorderlessPickerHandler()
    {
        // This appends to the shared PickerHandler mapper once, and the step only applies to
        // pickers that use this handler.
        PickerHandler.Mapper.AppendToMapping("MyCustomization", (handler, view) =>
        {
            if (handler is not BorderlessPickerHandler)
                return;
            handler.PlatformView.Background = null;
            handler.PlatformView.SetPadding(0, 0, 0, 0);
            handler.PlatformView.Gravity = GravityFlags.CenterHorizontal;
            handler.PlatformView.SetHintTextColor(Android.Graphics.Color.Rgb(0, 0, 0));
            handler.PlatformView.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Color.Transparent);
        });
    }
}
