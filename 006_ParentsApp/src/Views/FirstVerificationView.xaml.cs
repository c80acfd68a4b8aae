/*
 * Code-behind for a page that takes its view model from the XAML binding context, cancels the iOS
 * safe-area insets on appearing, clears focus from the phone number input on tap, and hands the
 * back button to the view model.
 */
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Services;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class FirstVerificationView : ContentPage
{
    private FirstVerificationViewModel viewModel;

    public FirstVerificationView()
	{
		InitializeComponent();

        // Null when the binding context is another type, hence the null check on back press.
        this.viewModel = BindingContext as FirstVerificationViewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (DeviceUtils.IsIOS())
        {
            // NOTE: iOSはセーフエリアを無効設定している為、SharedXAMLとiOS双方にiOSの各種設定を追記すると表示が崩れる。
            //       iOSの各種設定はiOSの画面で行う為、セーフエリア分のスペースはiOSインセット設定を取得して相殺する。
            var safeAreaBottom = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaBottom();
            var safeAreaTop = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaTop();
            this.Padding = new Thickness(0, -safeAreaTop, 0, -safeAreaBottom);
            // With a top inset of 47, the header row becomes the fixed header height plus 47.
            this.MainGrid.RowDefinitions[0].Height = Const.HEIGHT_HEADER_WITHOUT_SAFE_AREA + safeAreaTop;
        }
    }

    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(this.PhoneNumber);
    }

    protected override bool OnBackButtonPressed()
    {
        this.viewModel?.CloseViewAsync();

        // Returning true suppresses default back navigation; the close is not awaited.
        return true;
    }
}
