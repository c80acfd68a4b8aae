/*
 * Subclasses CarouselView without adding behavior; the constructor is empty.
 */
namespace ParentsApp.Controls;

public class HomeBannerCarouselView : CarouselView
{
    public HomeBannerCarouselView()
    {
    }
}
