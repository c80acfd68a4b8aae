/*
 * Creates a MauiPrintItemsImage wrapping the PrintItemsImage control as the native image view.
 */
using Android.Content;
using Android.Widget;
using Microsoft.Maui.Handlers;
using ParentsApp.Platforms.Droid.Controls;

namespace ParentsApp.Platforms.Droid.Handlers;

/// <summary>
/// PrintItemsImage用ハンドラー
/// </summary>
public class PrintItemsImageHandler : ImageHandler
{
    /// <inheritdoc/>
    protected override ImageView CreatePlatformView()
    {
        ImageView imageView = new MauiPrintItemsImage(Context,  VirtualView as ParentsApp.Controls.PrintItemsImage);
        // With adjusted bounds, the view resizes to keep the image's aspect ratio.
        imageView.SetAdjustViewBounds(true);
        return imageView;
    }
}
