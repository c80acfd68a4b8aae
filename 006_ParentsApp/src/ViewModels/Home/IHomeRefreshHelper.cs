/*
 * Reports whether the home carousel view is in a broken state.
 */
namespace ParentsApp.ViewModels.Home;

public interface IHomeRefreshHelper
{
    bool IsCarouselViewBroken();
}
