// Stand-in for Microsoft.Maui.Controls.Compatibility (not served here): UseMauiCompatibility
// turns on the Xamarin.Forms renderers, which need Android; here it registers none of them and
// only turns on the legacy layouts of Microsoft.Maui.Controls (such as RelativeLayout), as the
// package does.
using System.Reflection;

namespace Microsoft.Maui.Controls.Compatibility.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder)
        {
            typeof(Application).Assembly.GetType("Microsoft.Maui.Controls.Hosting.CompatibilityCheck")!
                .GetMethod("UseCompatibility", BindingFlags.NonPublic | BindingFlags.Static)!
                .Invoke(null, null);
            return builder;
        }
    }
}
