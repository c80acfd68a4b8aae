/*
 * Gives the grid one equal-width star column per banner in the home menu view model's banner list
 * whenever that view model becomes the binding context.
 */
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.HomeAllMenu;

namespace ParentsApp.Views.Home.AllMenu
{
    public partial class BannerCollectionView : Grid
    {
        public BannerCollectionView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Columns are appended to any already present; other context types add none.
            if (BindingContext is HomeAllMenuViewModel vm)
            {
                foreach (MenuChildBannerViewModel banner in vm.BannerList)
                {
                    // Star sizing splits width evenly: three banners each get one third.
                    ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
                }
            }
        }
    }
}
