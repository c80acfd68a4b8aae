/*
 * Code-behind for a password-reminder page: it takes its view model from the XAML binding context,
 * gives that model a callback that pushes a ChildEnquete1 page onto the topmost modal page's
 * navigation stack, and on iOS toggles the email entry's IsPassword flag. Tapping the container
 * removes focus from both input fields.
 */
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class PasswordRemindView : ContentPage
{
    #region 変数宣言(Variables)
    private PasswordRemindViewModel viewModel;
    #endregion

    #region コンストラクタ (Constructor)
    public PasswordRemindView()
    {
        InitializeComponent();
        // The binding context must be a PasswordRemindViewModel after InitializeComponent;
        // otherwise the cast yields null and the next line throws a NullReferenceException.
        this.viewModel = this.BindingContext as PasswordRemindViewModel;
        this.viewModel.OnNavigateToChildEnqueteViewAsync = OnNavigateToChildEnqueteViewAsync;

        // ナビゲーションバーを表示する設定
        NavigationPage.SetHasNavigationBar(this, true);
    }
    #endregion

    #region OnEmailFocused(): Handle OnEmailFocused event
    private void OnEmailFocused(object sender, FocusEventArgs e)
    {
        if (DeviceUtils.IsIOS())
        {
            Entry entry = (Entry)sender;
            // On iOS an empty entry is switched to password mode when focused, and the first text
            // change switches it back.
            if (string.IsNullOrEmpty(entry.Text) || entry.Text.Length == 0)
            {
                entry.IsPassword = true;
            }
        }
    }
    #endregion

    #region OnEmailTextChanged(): Handle OnEmailTextChanged event
    private void OnEmailTextChanged(object sender, TextChangedEventArgs e)
    {
        if (DeviceUtils.IsIOS())
        {
            Entry entry = (Entry)sender;
            entry.IsPassword = false;
        }
    }
    #endregion

    #region Container_Tapped event
    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(PhoneNumber);
        ControlUtils.LooseFocusFromInputView(Email);
    }
    #endregion

    #region OnNavigateToChildEnqueteViewAsync (): An action is performed when navigating to the specified page
    private async Task OnNavigateToChildEnqueteViewAsync()
    {
        var navigationModal = Application.Current.MainPage as CustomNavigationView;
        if (navigationModal.Navigation.ModalStack.Count > 0)
        {
            // Targets the last, topmost modal page; with one modal open the index is 0.
            int indexOfTargetView = navigationModal.Navigation.ModalStack.Count - 1;
            var nextPageChildEnquete = PageHelper.CreatePage(typeof(ChildEnquete1ViewModel), null);
            await navigationModal.Navigation.ModalStack[indexOfTargetView].Navigation.PushAsync(nextPageChildEnquete);

            // Initialization runs only after the push completes and passes the view model's
            // IsDisplayedInitialSetting flag.
            await (nextPageChildEnquete.BindingContext as ViewModels.Base.ViewModelBase).InitializeAsync(viewModel.IsDisplayedInitialSetting);
        }
    }
    #endregion
}
