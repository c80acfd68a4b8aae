// Stand-in for the Xamarin.FFImageLoading.Svg.Forms package (not served here): an SvgCachedImage
// is shown as a plain Xamarin.Forms Image of the same source, with no caching.
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : Image
    {
    }
}
