/*
 * Contract for moving the home tab area to a Y coordinate, its default position or the top, and
 * for refreshing the layout.
 */
namespace ParentsApp.ViewModels.Home;

public interface IHomeTabScrollHelper
{
    Task MoveTabToCoordY(double my, bool isDelay = true, object sender = null);

    Task MoveTabToDefaultWithAnimation();

    Task MoveTabToDefault();

    Task MoveTabToTop();

    void RefreshView();

    void SetUpperAreaHeight();

    object GetChildComponent(string componentName);
}
