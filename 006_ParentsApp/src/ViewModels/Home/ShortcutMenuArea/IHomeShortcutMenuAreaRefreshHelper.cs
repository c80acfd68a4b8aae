/*
 * Contract with one asynchronous call that refreshes the shortcut menu's scroll position.
 */
namespace ParentsApp.ViewModels.Home.ShortcutMenuArea;

public interface IHomeShortcutMenuAreaRefreshHelper
{
    Task RefreshScrollPosition();
}
