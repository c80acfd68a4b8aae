// Stand-in for FFImageLoading.Maui (not served here): CachedImage shows its source as a plain
// Image, and UseFFImageLoading registers nothing.
namespace FFImageLoading.Maui
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }
    }

    public static class MauiAppBuilderExtensions
    {
        public static MauiAppBuilder UseFFImageLoading(this MauiAppBuilder builder) => builder;
    }
}
