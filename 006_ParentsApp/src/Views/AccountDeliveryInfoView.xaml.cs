using ParentsApp.ViewModels;

namespace ParentsApp.Views;

/// <summary>
/// 配信先（住所・興味関心）の設定画面
/// </summary>
public partial class AccountDeliveryInfoView : ContentPage
{
    private readonly AccountDeliveryInfoViewModel viewModel;

    public AccountDeliveryInfoView()
    {
        InitializeComponent();
        // AutoWireViewModel sets the view model during InitializeComponent.
        viewModel = BindingContext as AccountDeliveryInfoViewModel;
    }

    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        await viewModel.BackPageAsync();
    }

    /// <summary>
    /// 郵便番号が入力されるたびに検証し、桁がそろえば住所を引く
    /// </summary>
    private void ZipCodeEntry_TextChanged(object sender, TextChangedEventArgs e)
    {
        viewModel.ValidateZipCodeCommand.Execute(null);
    }

    /// <summary>
    /// 関心事項の選択を切り替える。表示に合わせて値を入れただけのとき（初期表示）は何もしない。
    /// </summary>
    private void InterestCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if ((sender as CheckBox)?.BindingContext is not DeliveryInfoInterestFrame frame || frame.IsSelect == e.Value)
        {
            return;
        }

        frame.IsSelect = e.Value;
        viewModel.SelectInterestTapCommand.Execute(frame);
    }
}
