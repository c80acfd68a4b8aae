/*
 * Contract returning the all-menu items without authentication, as an observable collection that
 * raises change notifications for bound views.
 */
using System.Collections.ObjectModel;
using ParentsApp.Models.HomeAllMenu;

namespace ParentsApp.Services.HomeAllMenu;

/// <summary>
/// ホーム全機能メニューサービスインターフェース
/// </summary>
public interface IHomeAllMenuService
{
    Task<ObservableCollection<MenuChildResponseModel>> GetMenuNoAuthAsync(HomeAllMenuRequestModel request);
}
