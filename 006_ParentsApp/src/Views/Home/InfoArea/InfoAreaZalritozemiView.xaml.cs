/*
 * Shows a scrollable list of info items and asks the view model for more as items scroll into
 * view, passing it the index of each appearing item. On non-iOS devices the list can be removed
 * and rebuilt. The overrides ignore their listView argument and pass this view's own list to the
 * base class, which handles shared setup and teardown. Create and remove both do nothing while
 * isInit is set or on iOS.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Logging;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Views.Home.InfoArea.Base;
using ParentsApp.Views.ListViews;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.Views.Home.InfoArea.PickUp;

namespace ParentsApp.Views.Home.InfoArea;

public partial class InfoAreaZalritozemiView : BaseInfoAreaView
{
    /// <summary>
    /// Panel for the Zalritozemi course news list; on non-iOS devices the list can be torn down and
    /// rebuilt through RemoveListView and CreateListView.
    /// </summary>
    public InfoAreaZalritozemiView()
    {
        InitializeComponent();
        // Detaching before attaching leaves exactly one subscription of this handler.
        listView.ItemAppearing -= ListView_ItemAppearing; // event削除
        listView.ItemAppearing += ListView_ItemAppearing; // event登録
    }

    private async void ListView_ItemAppearing(object? sender, ItemVisibilityEventArgs e)
    {
        // If the binding context is not a BaseInfoAreaViewModel, the appearing item is ignored and
        // nothing more is loaded.
        if (BindingContext is BaseInfoAreaViewModel vm)
        {
            // 最後の行に到達した場合、次の読み込みを行う
            await vm.LoadNextInfoAsync(e.ItemIndex);
        }
    }

    public override void InitScrollPos(InfoAreaScrollView? listView = null)
    {
        base.InitScrollPos(this.listView);
    }

    public override void RemoveListView(InfoAreaScrollView? listView = null)
    {
        // Returning when there is no list lets RemoveListView be called repeatedly without
        // failing.
        if (isInit || DeviceUtils.IsIOS() || (this.listView is null))
        {
            return;
        }

        // 共通処理で行うのはEventHandlerの削除・BindingContextの解除
        base.RemoveListView(this.listView);

        // listView固有の削除
        this.listView.ItemAppearing -= ListView_ItemAppearing;
        // The list is taken out of the layout, disposed and cleared, so CreateListView can later
        // build a fresh one.
        AbsoluteLayout.Children.Remove(this.listView);
        this.listView?.Dispose();
        this.listView = null;
    }

    public override void CreateListView(InfoAreaScrollView? listView = null, AbsoluteLayout? absoluteLayout = null)
    {
        if (isInit || DeviceUtils.IsIOS())
        {
            return;
        }

        if (this.listView is not null)
        {
            // Any existing list is removed first, so the layout never holds two lists.
            RemoveListView();
        }

        // listView固有の生成
        var list = new CampaignInfoListView()
        {
            AutomationId = "ZalritozemiList",
            ItemTemplateSelector = ZalritozemiTemplate
        };

        // The handler is wired before the base class places the list into the layout.
        list.ItemAppearing += ListView_ItemAppearing;

        // 共通処理
        base.CreateListView(list, AbsoluteLayout);

        // 再利用できるようにメンバに保管
        this.listView = list;
    }
    
    /// <summary>
    /// As in the other overrides, the argument is ignored and the view's current list is used.
    /// </summary>
    public override void ReloadData(InfoAreaScrollView? listView = null)
    {
        base.ReloadData(this.listView);
    }

    public override void InvalidateData(InfoAreaScrollView? listView = null)
    {
        base.InvalidateData(this.listView);
    }
}
