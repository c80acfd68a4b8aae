using FFImageLoading.Maui;
using Microsoft.Extensions.DependencyInjection;
using ParentsApp.Controls;
using ParentsApp.Droid;
using ParentsApp.Droid.Renderers;
using ParentsApp.Platforms.Droid.Handlers;
using SkiaSharp.Views.Maui.Controls.Hosting;
using ParentsApp.Views.ListViews;


using CommunityToolkit.Maui;
using Mopups.Hosting;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Controls.Compatibility.Hosting;


namespace ParentsApp;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();

        builder
            .UseSkiaSharp()
            .UseMauiCommunityToolkit()
            .UseMauiCompatibility()
            .UseMauiApp<App>()
            .ConfigureMauiHandlers(handlers =>
            {
                #if ANDROID
                handlers.AddHandler(typeof(ParentsApp.Controls.InfoAreaScrollView), typeof(VirtualListViewHandler));
                handlers.AddHandler(typeof(ParentsApp.Views.ListViews.EducationInfoSearchListView), typeof(VirtualListViewHandler));
                handlers.AddHandler(typeof(ParentsApp.Views.ListViews.EducationInfoSearchCommunityListView), typeof(VirtualListViewHandler));
                handlers.AddCompatibilityRenderer(typeof(ParentsApp.Controls.CommonWebView), typeof(CommonWebViewRenderer));
                handlers.AddCompatibilityRenderer(typeof(ParentsApp.Controls.BorderlessDatePicker), typeof(BorderlessDatePickerRenderer));
                handlers.AddCompatibilityRenderer(typeof(ParentsApp.Controls.HybridWebView), typeof(HybridWebViewRenderer));
                handlers.AddHandler(typeof(ParentsApp.Views.CustomCamera.CameraPreview), typeof(ParentsApp.Platforms.Droid.Handlers.CameraPreviewHandler));
                handlers.AddCompatibilityRenderer(typeof(ParentsApp.Controls.BorderlessTimePicker), typeof(BorderlessTimePickerRenderer));
                handlers.AddCompatibilityRenderer(typeof(TabbedPage), typeof(CustomTabbedPageRenderer));
                handlers.AddCompatibilityRenderer(typeof(ParentsApp.Controls.HomeAllMenuCollectionView), typeof(HomeAllMenuCollectionViewRenderer));
                handlers.AddCompatibilityRenderer(typeof(ParentsApp.Controls.HomeInfoAreaTitleCollectonView), typeof(HomeInfoAreaTitleCollectonViewRenderer));
                handlers.AddHandler(typeof(ParentsApp.Controls.CustomScrollView), typeof(ParentsApp.Platforms.Droid.Handlers.MauiCustomScrollViewHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.InfoAreaCarouselView), typeof(ParentsApp.Platforms.Droid.Handlers.InfoAreaCarouselViewHandler));

                handlers.AddCompatibilityRenderer(typeof(ParentsApp.Controls.HomeInfoAreaTitleCollectonView), typeof(HomeInfoAreaTitleCollectonViewRenderer));
                handlers.AddCompatibilityRenderer(typeof(ParentsApp.Controls.PrintItemsCollectionView), typeof(Microsoft.Maui.Controls.Compatibility.Platform.Android.CollectionViewRenderer));

                handlers.AddHandler(typeof(ParentsApp.Controls.LongTapFrame), typeof(ParentsApp.Platforms.Droid.Handlers.MauiLongTapFrameHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.PrintItemsImage), typeof(ParentsApp.Platforms.Droid.Handlers.PrintItemsImageHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.MultiLineLabel), typeof(ParentsApp.Platforms.Droid.Handlers.MultiLineLabelHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.HomeBannerCarouselView), typeof(ParentsApp.Platforms.Droid.Handlers.HomeBannerCarouselViewHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.PopupBackgroundScrollView), typeof(ParentsApp.Platforms.Droid.Handlers.PopupBackgroundScrollViewHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.PartialLinkEventLabel), typeof(ParentsApp.Platforms.Droid.Handlers.PartialLinkEventLabelHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.BorderlessCustomEntry), typeof(ParentsApp.Platforms.Droid.Handlers.BorderlessCustomEntryHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.BorderlessPicker), typeof(ParentsApp.Platforms.Droid.Handlers.BorderlessPickerHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.CenterAlignmentLabel), typeof(ParentsApp.Platforms.Droid.Handlers.CenterAlignmentLabelHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.TapContentView), typeof(ParentsApp.Platforms.Droid.Handlers.TapContentViewHandler));
                handlers.AddHandler(typeof(ParentsApp.Controls.TapBorder), typeof(ParentsApp.Platforms.Droid.Handlers.TapBorderHandler));
                    
#endif
            })
            .ConfigureMopups()
            .ConfigureFonts(fonts => { })
            .UseFFImageLoading();

        return builder.Build();
    }
}
