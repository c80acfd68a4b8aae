using ParentsApp.Common;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// アカウント情報画面(プロフィール、電話番号、メールアドレス、パスワード)
/// </summary>
public partial class AccountInformationChangeView : ContentPage
{
    private AccountInformationChangeViewModel viewModel;

    public AccountInformationChangeView()
    {
        InitializeComponent();
        // BindingContext is set by ViewModelLocator.AutoWireViewModel during InitializeComponent.
        viewModel = BindingContext as AccountInformationChangeViewModel;
        viewModel.OnRenderingAccountSettingView = RenderAccountSettingViewAsync;
    }

    protected override bool OnBackButtonPressed()
    {
        _ = viewModel?.BackPageAsync();
        // Returning true stops the default pop, so the view model alone does the navigation.
        return true;
    }

    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        await (viewModel?.BackPageAsync() ?? Task.CompletedTask);
    }

    /// <summary>
    /// 会員登録の後、マイページタブの表示をサインイン後の内容に読み直す
    /// </summary>
    private async Task RenderAccountSettingViewAsync()
    {
        var accountSettingViewModel = ViewUtil.GetMainView(TabIndexEnum.Account)?.BindingContext as AccountSettingViewModel;
        await (accountSettingViewModel?.InitializeAsync(null) ?? Task.CompletedTask);
    }
}
