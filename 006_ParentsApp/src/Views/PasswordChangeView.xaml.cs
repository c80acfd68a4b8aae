/*
 * Code-behind for a password change page with three password entries. It takes its view model from
 * the XAML binding context and gives it a callback that sets a cache flag and opens the password
 * reminder page modally. Tap handlers toggle each entry's masking, go back, drop input focus and
 * switch the toolbar state off for ten seconds.
 */
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Services.AppCache;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class PasswordChangeView : ContentPage
{
    private PasswordChangeViewModel viewModel;

    private bool _toolbarEnabled = true;
    private readonly IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();

    public PasswordChangeView()
    {
        InitializeComponent();

        //ビューモデルをセット
        viewModel = BindingContext as PasswordChangeViewModel;

        viewModel.OnPasswordReminder = OnPasswordReminder;
    }

    //押してパスワードイメージ及びパスワードタイプを切り替える
    private void SwitchEyeImage(object sender, EventArgs e)
    {
        // The icon is picked from the state before the toggle: a masked entry gets the open eye,
        // then becomes visible.
        EyeImage.Source = NowPassword.IsPassword ? Const.IMAGE_OPEN_EYE : Const.IMAGE_CLOSE_EYE;
        NowPassword.IsPassword = !NowPassword.IsPassword;
    }
    private void SwitchEyeImage2(object sender, EventArgs e)
    {
        EyeImage2.Source = Password.IsPassword ? Const.IMAGE_OPEN_EYE : Const.IMAGE_CLOSE_EYE;
        Password.IsPassword = !Password.IsPassword;
    }
    private void SwitchEyeImage3(object sender, EventArgs e)
    {
        EyeImage3.Source = PasswordConfirm.IsPassword ? Const.IMAGE_OPEN_EYE : Const.IMAGE_CLOSE_EYE;
        PasswordConfirm.IsPassword = !PasswordConfirm.IsPassword;
    }

    //ボタンをタップにした際の処理
    private async void OnButtonClicked(object sender, EventArgs e)
    {
        _toolbarEnabled = false;
        // ChangeCanExecute makes each toolbar command re-query whether it can run; the cast throws
        // if a command is not a Command.
        foreach (var item in this.ToolbarItems)
        {
            ((Command)item.Command).ChangeCanExecute();
        }
        // 10000 ms is ten seconds; awaiting it keeps the UI thread free meanwhile.
        await Task.Delay(10000);
        _toolbarEnabled = true;
        foreach (var item in this.ToolbarItems)
        {
            ((Command)item.Command).ChangeCanExecute();
        }
    }

    //バックする
    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        viewModel.BackPage();
    }

    //ビュー全体に押されたらキーボードを隠す
    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(NowPassword);
        ControlUtils.LooseFocusFromInputView(Password);
        ControlUtils.LooseFocusFromInputView(PasswordConfirm);
    }

    async Task OnPasswordReminder()
    {
        appCacheService.IsfromPasswordChange = true;
        var PasswordRemindPage = PageHelper.CreatePage(typeof(PasswordRemindViewModel), null);
        //modal push
        await Application.Current.MainPage.Navigation.PushModalAsync(new ModalNavigationPage(PasswordRemindPage));
        // The new page is initialized only after the modal push has finished.
        await (PasswordRemindPage.BindingContext as ViewModelBase).InitializeAsync(null);
    }
}
