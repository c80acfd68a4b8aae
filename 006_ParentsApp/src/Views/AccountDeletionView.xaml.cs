/*
 * Code-behind for a page that takes its view model from the binding context and forwards
 * image-button clicks to that model's BackPage.
 */
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class AccountDeletionView : ContentPage
{

    #region フィールド

    private AccountDeletionViewModel viewModel;

#endregion

    #region コンストラクタ

    public AccountDeletionView()
    {
        InitializeComponent();
        // Read after InitializeComponent so any context set in markup is present; "as" yields null
        // for any other type.
        viewModel = this.BindingContext as AccountDeletionViewModel;
    }

    #endregion

    #region イベント

    private void ImageButton_Clicked(object sender, System.EventArgs e)
    {
        viewModel.BackPage();
    }

    #endregion

}
