/*
 * Sizes an email-entry popup to the device and connects its closing to the view model. On iOS the
 * background extends past the safe-area insets, and tapping the background scroll view runs the
 * bound CloseViewCommand. On other platforms the modal border is fitted to the screen size. The
 * view model's close action opens the finish page popup.
 */
using Mopups.Pages;
using ParentsApp.Common;
using ParentsApp.Services;
using ParentsApp.Services.AppEssential;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.Modal;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace ParentsApp.Views.Home.Modal;

public partial class HomeEmailModalView : PopupPage
{
    public HomeEmailModalView()
    {
        InitializeComponent();
        var deviceDisplay = DeviceDisplay.MainDisplayInfo;
        if (DeviceUtils.IsIOS())
        {
            var safeBottomArea = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaBottom();
            var safeTopArea = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaTop();
            // Negative margins equal to the insets stretch the background under the notch and
            // home-indicator areas.
            BackGroudGrid.Margin = new Thickness(0.0, -safeTopArea, 0.0, -safeBottomArea);
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "CloseViewCommand");
            PopupBackgroundScrollView.GestureRecognizers.Add(tapGestureRecognizer);
        }
        else
        {
            var density = deviceDisplay.Density;
            var width = deviceDisplay.Width;
            var heigth = deviceDisplay.Height;
            // Pixels divided by density give device-independent units: 1080 px at density 3 is
            // 360, which is above 350, so the border gets 330.
            double androidSizeWidth = width / density;
            double androidSizeHeight = heigth / density;
            if (androidSizeWidth <= 350)
            {
                // A 320-unit screen gets a 300-wide border, leaving 10 units on each side.
                ModalBorder.WidthRequest = androidSizeWidth - 20;
            }
            else
            {
                ModalBorder.WidthRequest = 330;
            }

            if (androidSizeHeight <= 600)
            {
                ModalBorder.Margin = new Thickness(10, 20, 10, 5);
            }
        }

        // If the binding context is not a HomeEmailModalViewModel at this point, no close action
        // is attached.
        var viewModel = BindingContext as HomeEmailModalViewModel;
        if (viewModel != null)
        {
            viewModel.CloseMailPopupAction = () =>
            {
                ViewModelLocator.Resolve<IAppEssentialService>().DisplayFinishPagePopUpView();
            };
        }
    }

    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(Email);
        ControlUtils.LooseFocusFromInputView(EmailConfirm);
    }

    private void PopupBackgroundScrollView_BackgroundTouched(object sender, System.EventArgs e)
    {
        if (BindingContext is HomeEmailModalViewModel viewModel)
        {
            // A null command is skipped rather than invoked.
            viewModel.CloseViewCommand?.Execute(new object());
        }
    }
}
