/*
 * Builds and tears down the education list in the info area, and asks the bound view model for
 * more data as rows appear. Each base override ignores its argument and passes this view's own
 * list field. Creating and removing the list are both skipped while isInit is set and on iOS, so
 * the existing list stays in place in those cases.
 */
namespace ParentsApp.Views.Home.InfoArea;

using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.Views.Home.InfoArea.Base;
using ParentsApp.Views.ListViews;

/// <summary>
/// 学年別解答View.
/// </summary>
public partial class InfoAreaEducationView : BaseInfoAreaView
{
    public InfoAreaEducationView()
        : base()
    {
        this.InitializeComponent();

        // Removing the handler before adding it keeps it attached only once, so each appearing row
        // triggers a single load.
        listView.ItemAppearing -= ListView_ItemAppearing;
        listView.ItemAppearing += ListView_ItemAppearing;
    }

    private async void ListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        if (this.BindingContext is BaseInfoAreaViewModel viewModel)
        {
            // The row index lets the view model judge how far the user has scrolled; with any
            // other binding context nothing loads.
            await viewModel.LoadNextInfoAsync(e.ItemIndex);
        }
    }

    public override void InitScrollPos(InfoAreaScrollView listView = null)
    {
        base.InitScrollPos(this.listView);
    }

    public override void RemoveListView(InfoAreaScrollView listView = null)
    {
        // 再利用時は削除しない
        if (this.isInit)
        {
            return;
        }

        if (DeviceUtils.IsIOS())
        {
            return;
        }

        if (this.listView == null) return;

        base.RemoveListView(this.listView);

        // テンプレートの破棄
        this.listView.SectionHeaderTemplate = null;

        // リストイベントの破棄
        this.listView.ItemAppearing -= ListView_ItemAppearing;

        // The list is taken out of the layout before it is disposed, and the field is then cleared
        // so later calls see null and return early.
        this.AbsoluteLayout.Children.Remove(this.listView);
        this.listView?.Dispose();
        this.listView = null;
    }

    public override void CreateListView(InfoAreaScrollView listView = null, AbsoluteLayout absoluteLayout = null)
    {
        // 再利用時は削除しない
        if (this.isInit)
        {
            return;
        }

        if (DeviceUtils.IsIOS())
        {
            return;
        }

        // 削除
        if (this.listView != null)
        {
            // Dropping the old list first keeps the layout from holding two lists with two handler
            // subscriptions.
            this.RemoveListView(null);
        }

        // 生成
        var newListView = new EducationInfoListView
        {
            AutomationId = "EducationList",
            Margin = new Thickness(0, 0, 0, 0),
            SectionHeaderTemplate = this.InfoAreaEducationHeaderTemplate,
            ItemTemplateSelector = this.InfoAreaEducationTemplate,
        };

        // The handler is attached before the base places the list, and the field is assigned only
        // after that, so paging works as soon as the list is shown.
        newListView.ItemAppearing += ListView_ItemAppearing;
        base.CreateListView(newListView, this.AbsoluteLayout);
        this.listView = newListView;
    }

    public override void ReloadData(InfoAreaScrollView listView = null)
    {
        base.ReloadData(this.listView);
    }

    public override void InvalidateData(InfoAreaScrollView listView = null)
    {
        base.InvalidateData(this.listView);
    }
}
