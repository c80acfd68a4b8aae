/*
 * Shows campaign info in a list and asks the bound view model for more data as rows appear,
 * passing the row index. Each base-class override passes this view's own list field and ignores
 * its argument. On iOS, or while `isInit` is set, the list is never removed or recreated.
 */
using ParentsApp.ViewModels.Home.InfoArea.Base;
using ParentsApp.Controls;
using Microsoft.Maui.Controls;
using ParentsApp.Views.ListViews;
using ParentsApp.Common;
namespace ParentsApp.Views.Home.InfoArea
{
    public partial class InfoAreaCampaignView : Base.BaseInfoAreaView
    {
        public InfoAreaCampaignView()
        {
            InitializeComponent();
            // Removing before adding keeps the handler from being attached twice.
            listView.ItemAppearing -= ListView_ItemAppearing;
            listView.ItemAppearing += ListView_ItemAppearing;
        }

        private async void ListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            if (this.BindingContext is BaseInfoAreaViewModel viewModel)
            {
                // The view model gets the index of the row that just appeared.
                await viewModel.LoadNextInfoAsync(e.ItemIndex);
            }
        }

        public override void InitScrollPos(InfoAreaScrollView listView = null)
        {
            base.InitScrollPos(this.listView);
        }

        public override void RemoveListView(InfoAreaScrollView listView = null)
        {
            // Both remove and create return early under the same condition.
            if (isInit || DeviceUtils.IsIOS())
                return;
            if (this.listView == null)
                return;
                
            base.RemoveListView(this.listView);
            // Unhooking first stops the discarded list from calling into this view.
            this.listView.ItemAppearing -= ListView_ItemAppearing;
            AbsoluteLayout.Children.Remove(this.listView);
            this.listView?.Dispose();
            // Clearing the field lets CreateListView and the null check above treat the list as
            // gone.
            this.listView = null;
        }

        public override void CreateListView(InfoAreaScrollView listView = null, AbsoluteLayout absoluteLayout = null)
        {
            if (isInit || DeviceUtils.IsIOS())
                return;
            if (this.listView != null)
            {
                // An existing list is torn down before its replacement is built.
                this.RemoveListView();
            }
            var newListView = new CampaignInfoListView
            {
                AutomationId = "CampaignList",
                ItemTemplateSelector = CampaignTemplate
            };
            newListView.ItemAppearing += ListView_ItemAppearing;
            base.CreateListView(newListView, AbsoluteLayout);
            // The field points to the new list only after the base call has received it.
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
}
