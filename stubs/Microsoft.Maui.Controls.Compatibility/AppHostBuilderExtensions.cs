// Stand-in for Microsoft.Maui.Controls.Compatibility (not served here): UseMauiCompatibility
// turns on the Xamarin.Forms renderers, which need Android; here it registers nothing.
namespace Microsoft.Maui.Controls.Compatibility.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder) => builder;
    }
}
