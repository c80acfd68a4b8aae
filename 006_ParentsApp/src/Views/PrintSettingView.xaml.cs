using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// プリント管理設定画面
/// </summary>
public partial class PrintSettingView : ContentPage
{
    /// <summary>
    /// ViewModel
    /// </summary>
    private PrintSettingViewModel? viewModel;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PrintSettingView()
    {
        InitializeComponent();
        // BindingContext is set by ViewModelLocator.AutoWireViewModel in the XAML during
        // InitializeComponent, so this cast must come after it.
        this.viewModel = BindingContext as PrintSettingViewModel;
    }

    /// <summary>
    /// バックボタン押下処理
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        this.viewModel?.BackPageAsync();

        // Returning true cancels the default back navigation so the view model alone handles
        // leaving the page.
        return true;
    }

    /// <summary>
    /// ヘッダの戻るボタン押下処理
    /// </summary>
    /// <param name="sender">画面</param>
    /// <param name="e">e</param>
    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        // The header back button and the hardware back button share this view model call.
        await this.viewModel?.BackPageAsync();
    }
}
