/*
 * Code-behind for the sign-in page that takes its view model from the binding context and hands it
 * two callbacks, so the view model can ask the view to prepare the home tab or open the password
 * reminder. Its event handlers toggle password masking, go back through the view model, and clear
 * input focus on a background tap. The binding context must be a SignInViewModel once
 * InitializeComponent returns, or registering the callbacks fails.
 */
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;


namespace ParentsApp.Views;

public partial class SignInView : ContentPage
{
    private SignInViewModel viewModel;

    public SignInView()
    {
        InitializeComponent();
        viewModel = this.BindingContext as SignInViewModel;

        // Register
        viewModel.InitializeHomeAsync = InitializeHomeAsync;
        viewModel.NavigateToPasswordReminderAsync = NavigateToPasswordReminderAsync;
    }

    #region **---------- Event ----------**
    private void SwitchEyeImage(object sender, EventArgs e)
    {
        // The icon is picked from the state before the toggle, so a masked field gets the open eye
        // and then becomes visible.
        EyeImage.Source = Password.IsPassword ? Const.IMAGE_OPEN_EYE : Const.IMAGE_CLOSE_EYE;
        Password.IsPassword = !Password.IsPassword;
    }

    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        await viewModel.BackPageAsync();
    }

    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(PhoneNumber);
        ControlUtils.LooseFocusFromInputView(Password);
    }
    #endregion **---------- Event ----------**

    #region **---------- Private Method ----------**
    private async Task InitializeHomeAsync()
    {
        var homeView = ViewUtil.GetMainView(TabIndexEnum.Home) as HomeView;
        await (homeView?.BindingContext as HomeViewModel)?.InitializeAsync(null);
    }

    private async Task NavigateToPasswordReminderAsync()
    {
        Page page;
        // Both branches push the same modal page; only the argument passed to InitializeAsync
        // differs, null when the back button is visible and true otherwise.
        if (viewModel.IsBackButtonVisibled)
        {
            // パスワード再設定画面へ遷移
            page = PageHelper.CreatePage(typeof(PasswordRemindViewModel), null);
            await Application.Current.MainPage.Navigation.PushModalAsync(new ModalNavigationPage(page));
            // Initialization runs only after the modal push has completed.
            await (page.BindingContext as ViewModelBase).InitializeAsync(null);
        }
        else
        {
            // パスワード再設定画面へ遷移
            page = PageHelper.CreatePage(typeof(PasswordRemindViewModel), null);
            await Application.Current.MainPage.Navigation.PushModalAsync(new ModalNavigationPage(page));
            await (page.BindingContext as ViewModelBase).InitializeAsync(true);
        }
    }
    #endregion **---------- Private Method ----------**
}
