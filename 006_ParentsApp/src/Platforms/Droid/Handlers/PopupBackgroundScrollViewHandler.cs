/*
 * Builds the Android scroll view for a PopupBackgroundScrollView with a themed context and style
 * attribute. It links the native view back to its virtual control and breaks that link on
 * disconnect.
 */
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using ParentsApp.Platforms.Droid.Controls;

namespace ParentsApp.Platforms.Droid.Handlers;

/// <summary>
/// ポップアップ背景用のScrollView のハンドラー
/// </summary>
public class PopupBackgroundScrollViewHandler : ScrollViewHandler
{
    /// <inheritdoc />
    protected override MauiScrollView CreatePlatformView() =>
        new MauiPopupBackgroundScrollView(new Android.Views.ContextThemeWrapper(MauiContext.Context,
            Resource.Style.LoadinScrollViewTheme), null, Resource.Attribute.PopupBackgroundScrollViewStyle)
        {
            ClipToOutline = true,
            FillViewport = true,
            ScrollView = VirtualView as ParentsApp.Controls.PopupBackgroundScrollView
        };

    /// <inheritdoc />
    protected override void ConnectHandler(MauiScrollView platformView)
    {
        base.ConnectHandler(platformView);
    }

    /// <inheritdoc />
    protected override void DisconnectHandler(MauiScrollView platformView)
    {
        base.DisconnectHandler(platformView);

        // Clearing the back reference stops the native scroll view from reaching the virtual
        // control once the handler is detached.
        if (PlatformView is MauiPopupBackgroundScrollView mauiScrollView) 
        {
            mauiScrollView.ScrollView = null;
        }
    }
}
