/*
 * Pickup info-area view that owns a PickUpListView, rebuilding or tearing it down on request and
 * asking its view model to load more items as rows scroll into view. Each override ignores its
 * argument and hands the view's own listView field to the base class.
 */
using ParentsApp.Controls;
using ParentsApp.ViewModels.Home.InfoArea;
using ParentsApp.Views.ListViews;

namespace ParentsApp.Views.Home.InfoArea
{
    public partial class InfoAreaPickupView : Base.BaseInfoAreaView
    {
        public InfoAreaPickupView()
        {
            InitializeComponent();
            // Detaching before attaching keeps the handler from being registered twice.
            listView.ItemAppearing -= ListView_ItemAppearing;
            listView.ItemAppearing += ListView_ItemAppearing;
        }

        public override void InitScrollPos(ParentsApp.Controls.InfoAreaScrollView listView = null)
        {
            base.InitScrollPos(this.listView);
        }

        /// <summary>
        /// リストビューを削除する
        /// </summary>
        public override void RemoveListView(ParentsApp.Controls.InfoAreaScrollView listView = null)
        {
            // Nothing happens while isInit is set or when no list exists.
            if (isInit) return;
            if (this.listView == null) return;

            base.RemoveListView(this.listView);
            // Unhooking before disposal stops the discarded list from triggering further loads.
            this.listView.ItemAppearing -= ListView_ItemAppearing;
            AbsoluteLayout.Children.Remove(this.listView);
            this.listView?.Dispose();
            this.listView = null;
        }

        /// <summary>
        /// リストビューを作成する
        /// </summary>
        public override void CreateListView(ParentsApp.Controls.InfoAreaScrollView listView = null, AbsoluteLayout absoluteLayout = null)
        {
            if (isInit) return;
            // An existing list is removed first, so only one list sits in the layout.
            if (this.listView != null) RemoveListView();

            var createdListView = new PickUpListView()
            {
                AutomationId = "PickupList",
                ItemTemplateSelector = PickUpTemplate
            };
            createdListView.ItemAppearing += ListView_ItemAppearing;
            base.CreateListView(createdListView, AbsoluteLayout);
            // The field is set only after the base call has placed the new list.
            this.listView = createdListView;
        }

        /// <summary>
        /// 表示時、リスト更新の検知
        /// </summary>
        private async void ListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Runs for every appearing row; other binding contexts are ignored.
            if (BindingContext is InfoAreaPickupViewModel viewModel)
            {
                await viewModel.LoadNextInfoAsync(e.ItemIndex);
            }
        }

        public override void ReloadData(ParentsApp.Controls.InfoAreaScrollView listView = null)
        {
            base.ReloadData(this.listView);
        }

        public override void InvalidateData(ParentsApp.Controls.InfoAreaScrollView listView = null)
        {
            base.InvalidateData(this.listView);
        }
    }
}
