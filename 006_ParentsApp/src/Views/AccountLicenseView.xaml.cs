using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// ライセンス画面
/// </summary>
public partial class AccountLicenseView : ContentPage
{
    private AccountLicenseViewModel viewModel;

    public AccountLicenseView()
    {
        InitializeComponent();
        // BindingContext is set by ViewModelLocator.AutoWireViewModel during InitializeComponent.
        viewModel = BindingContext as AccountLicenseViewModel;
    }

    protected override bool OnBackButtonPressed()
    {
        viewModel?.BackPage();
        // Returning true stops the default pop, so the view model alone does the navigation.
        return true;
    }

    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        viewModel?.BackPage();
    }
}
