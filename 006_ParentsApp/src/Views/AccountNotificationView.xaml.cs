using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// 通知設定画面
/// </summary>
public partial class AccountNotificationView : ContentPage
{
    private AccountNotificationViewModel viewModel;

    public AccountNotificationView()
    {
        InitializeComponent();
        // BindingContext is set by ViewModelLocator.AutoWireViewModel during InitializeComponent.
        viewModel = BindingContext as AccountNotificationViewModel;
    }

    /// <summary>
    /// アプリに戻ったとき(App.OnResume)、端末の設定で変わったかもしれない通知の状態を読み直す
    /// </summary>
    public void OnResume()
    {
        _ = viewModel?.UpdateOsNotificationStatus();
    }

    protected override bool OnBackButtonPressed()
    {
        viewModel?.BackPageCommand.Execute(null);
        // Returning true stops the default pop, so the view model alone does the navigation.
        return true;
    }
}
