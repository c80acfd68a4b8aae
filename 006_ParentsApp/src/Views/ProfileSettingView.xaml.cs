/*
 * Code-behind for the profile settings page: it takes its view model from the binding context and
 * gives it a callback that shows a deep-link loading popup, while tapping the page container drops
 * focus from the profile name input.
 */
namespace ParentsApp.Views;

public partial class ProfileSettingView : ContentPage
{
    ViewModels.ProfileSettingViewModel viewModel;

    public ProfileSettingView()
    {
        InitializeComponent();

        //ViewModelをバインディング
        viewModel = BindingContext as ViewModels.ProfileSettingViewModel;

        /*ディープリンク*/
        // ディープリンク遷移画面表示制御用
        viewModel.ShowDeeplinkLoadingPopupView = ShowDeeplinkLoadingPopupView;
    }

    private void Container_Tapped(object sender, Microsoft.Maui.Controls.TappedEventArgs e)
    {
        //入力フォームのフォーカスを外す
        Common.ControlUtils.LooseFocusFromInputView(ProfileNameInput);
    }

    /// <summary>
    /// ディープリンク遷移中のロード画面用として、ボトムナビゲーションをタップしたような表示を行う
    /// </summary>
    private async Task ShowDeeplinkLoadingPopupView()
    {
        var currentHomeView = Common.ViewUtil.GetMainView(Common.TabIndexEnum.Home) as Views.HomeView;
        var currentHomeViewModel = currentHomeView?.BindingContext as ViewModels.HomeViewModel;

        // The popup is pushed over the current page through the Mopups service, and the returned
        // task completes with that push.
        DeeplinkLoadingPopupView view = new DeeplinkLoadingPopupView();
        await Mopups.Services.MopupService.Instance.PushAsync(view);
    }
}
