/*
 * Adds one auto-height grid row per common menu entry whenever the binding context becomes a
 * HomeAllMenuViewModel.
 */
using ParentsApp.ViewModels;

namespace ParentsApp.Views.Home.AllMenu
{
    public partial class CommonMenuCollectionView : Grid
    {
		   public CommonMenuCollectionView()
		   {
			   InitializeComponent();
		   }

		   protected override void OnBindingContextChanged()
		   {
		      base.OnBindingContextChanged();
		      //Grid の定義
		      if (BindingContext is HomeAllMenuViewModel viewModel)
		      {
			      foreach (var commonMenuLayout in viewModel.CommonMenuList)
			      {
				      // Rows are appended without clearing, so each later matching context adds
				      // further rows.
				      RowDefinitions.Add(new RowDefinition(GridLength.Auto));
			      }
		    }
		   }
    }
}
