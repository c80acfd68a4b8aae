/*
 * Shows a password-check popup whose layout differs by platform. On iOS, a tap on the background
 * scroll view runs the bound ClosePasswordPopupCommand and the main stack fills horizontally. On
 * Android, the stack's width follows the frame's width until the page appears, then stays at that
 * value.
 */
using Mopups.Pages;
using ParentsApp.Common;
using ParentsApp.ViewModels.Home.Modal;

namespace ParentsApp.Views.Home.Modal;

public partial class HomePasswordCheckModalView : PopupPage
{
    private static readonly double THRESHOLD_ANDROID = 330;
    public HomePasswordCheckModalView()
    {
        InitializeComponent();

        if (DeviceUtils.IsIOS())
        {
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "ClosePasswordPopupCommand");
            PopupBackgroundScrollView.GestureRecognizers.Add(tapGestureRecognizer);
            MainVerticalStackLayout.HorizontalOptions = LayoutOptions.Fill;
            // Converts pixels to device-independent units, e.g. 1080 px at density 3 gives 360.
            var density = DeviceDisplay.Current.MainDisplayInfo.Density;
            var width = DeviceDisplay.Current.MainDisplayInfo.Width / density;
            if (DeviceUtils.IsAndroid() && width > THRESHOLD_ANDROID + 20)
            {
                MainFrame.WidthRequest = THRESHOLD_ANDROID;
            }
        }
        else if (DeviceUtils.IsAndroid())
        {
            MainVerticalStackLayout.SetBinding(VisualElement.WidthRequestProperty, new Binding("Width", source: MainFrame));
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Android用の対応
        if (DeviceUtils.IsAndroid())
        {
            // Removing the binding before copying the measured width keeps the stack from resizing
            // if the frame's width changes later.
            MainVerticalStackLayout.RemoveBinding(VisualElement.WidthRequestProperty);
            MainVerticalStackLayout.WidthRequest = MainVerticalStackLayout.Width;
        }
    }

    private void SwitchEyeImage(object sender, EventArgs e)
    {
        // The icon is picked from the state before the flip, so a masked entry gets the open eye
        // and becomes visible.
        EyeImage.Source = Password.IsPassword ? Const.IMAGE_OPEN_EYE : Const.IMAGE_CLOSE_EYE;
        Password.IsPassword = !Password.IsPassword;
    }

    private void PopupBackgroundScrollView_BackgroundTouched(object sender, EventArgs e)
    {
        // If the context is another type, the cast gives null and nothing happens.
        var viewModel = BindingContext as HomePasswordCheckModalViewModel;

        if (viewModel != null)
        {
            if (viewModel.ClosePasswordPopupCommand.CanExecute(null))
            {
                viewModel.ClosePasswordPopupCommand.Execute(null);
            }
        }
    }
}
