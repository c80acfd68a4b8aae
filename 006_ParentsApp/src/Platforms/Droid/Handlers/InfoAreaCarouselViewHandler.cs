/*
 * Uses standard carousel handling, except that after the base disconnect the RecyclerView is
 * disposed when it is a MauiInfoAreaCarouselView.
 */
using AndroidX.RecyclerView.Widget;
using Microsoft.Maui.Controls.Handlers.Items;
using ParentsApp.Platforms.Droid.Controls;
using AView = Android.Views.View;

namespace ParentsApp.Platforms.Droid.Handlers;

public class InfoAreaCarouselViewHandler : CarouselViewHandler
{
    protected override void ConnectHandler(RecyclerView platformView)
    {
        base.ConnectHandler(platformView);
    }

    protected override void DisconnectHandler(RecyclerView platformView)
    {
        // The base cleanup runs first, before the view is disposed.
        base.DisconnectHandler(platformView);
        if (platformView is MauiInfoAreaCarouselView carouselView)
        {
            carouselView?.Dispose();
        }
    }

}
