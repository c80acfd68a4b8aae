/*
 * Manages the community list shown in a home info area, with a single list held in a field that is
 * created, placed, torn down and refreshed through the base view. Each override ignores the list
 * passed as an argument and hands the base its own field. Creation and removal are skipped on iOS
 * or while isInit is set.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Views.Home.InfoArea.Base;

namespace ParentsApp.Views.Home.InfoArea
{
    public partial class InfoAreaCommunityView : BaseInfoAreaView
    {
        public InfoAreaCommunityView()
        {
            InitializeComponent();
        }

        public override void InitScrollPos(InfoAreaScrollView? listView = null)
        {
            base.InitScrollPos(this.listView);
        }

        public override void RemoveListView(InfoAreaScrollView? listView = null)
        {
            // In these cases the current list is left in place.
            if (isInit || DeviceUtils.IsIOS())
            {
                return;
            }

            if (this.listView != null)
            {
                // Base cleanup runs while the list is still in the layout. Nulling the field
                // afterwards makes later removals do nothing.
                base.RemoveListView(this.listView);
                AbsoluteLayout.Children.Remove(this.listView);
                this.listView.Dispose();
                this.listView = null;
            }
        }

        public override void CreateListView(InfoAreaScrollView? listView = null, AbsoluteLayout? absoluteLayout = null)
        {
            if (isInit || DeviceUtils.IsIOS())
            {
                return;
            }

            // The old list is torn down first, so the layout holds only one list.
            if (this.listView != null) RemoveListView();

            var newListView = new ParentsApp.Views.ListViews.CommunityInfoListView()
            {
                AutomationId = "CommunityList",
                Margin = new Thickness(0, 0, 0, 0),
                ItemTemplateSelector = InfoAreaCommunityTemplate
            };
            base.CreateListView(newListView, AbsoluteLayout);
            // The new list is stored only after the base has placed it. Scroll, reload and
            // invalidate calls then act on it.
            this.listView = newListView;
        }

        public override void ReloadData(InfoAreaScrollView? listView = null)
        {
            base.ReloadData(this.listView);
        }

        public override void InvalidateData(InfoAreaScrollView? listView = null)
        {
            base.InvalidateData(this.listView);
        }
    }
}
