// Stand-in for SkiaSharp.Views.Maui.Controls (not served here): UseSkiaSharp registers the
// SkiaSharp view handlers, which need a screen; here it registers nothing.
namespace SkiaSharp.Views.Maui.Controls.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseSkiaSharp(this MauiAppBuilder builder) => builder;
    }
}
