/*
 * Contract for managing info area scroll views: reset scroll, mark as not initialized, remove,
 * create, reload and invalidate; every view argument is optional and defaults to null.
 */
using ParentsApp.Controls;

namespace ParentsApp.Views.Home.InfoArea.Base;

public interface IInfoAreaViewHelper
{
    void InitScrollPos(InfoAreaScrollView listView = null);

    void SetIsNotInit();

    void RemoveListView(InfoAreaScrollView listView = null);

    void CreateListView(InfoAreaScrollView listView = null, Microsoft.Maui.Controls.AbsoluteLayout absoluteLayout = null);

    void ReloadData(InfoAreaScrollView listView = null);

    void InvalidateData(InfoAreaScrollView listView = null);
}
