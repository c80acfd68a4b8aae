/*
 * Behaves exactly like the base CarouselViewHandler and adds only an empty constructor.
 */
using AndroidX.RecyclerView.Widget;
using Microsoft.Maui.Controls.Handlers.Items;
using AView = Android.Views.View;

namespace ParentsApp.Platforms.Droid.Handlers;

public class HomeBannerCarouselViewHandler : CarouselViewHandler
{

    public HomeBannerCarouselViewHandler() { }
}
