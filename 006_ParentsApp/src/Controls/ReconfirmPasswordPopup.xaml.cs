/*
 * Builds a popup for re-entering a password. The constructor sets its width from the screen width,
 * and on iOS it adds a tap on the scroll view that closes the popup and clears focus, plus padding
 * that follows the confirm button's size. Other handlers show or hide the password and close the
 * popup on a background touch.
 */
namespace ParentsApp.Controls;

public partial class ReconfirmPasswordPopup : ContentView
    {
        public ReconfirmPasswordPopup()
        {
            InitializeComponent();
            
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            var density = displayInfo.Density;
            // Width divided by density gives device-independent units, so 1080 px at density 3
            // gives 360, and the else branch sets 330.
            var screenWidth = displayInfo.Width / density;

            if (screenWidth <= 350)
            {
                // Leaves a 20-unit margin on narrow screens, so a width of 320 gives 300.
                ParentGrid.WidthRequest = screenWidth - 20;
                ModalBackground.WidthRequest = screenWidth - 20;
            }
            else
            {
                ParentGrid.WidthRequest = 330;
                ModalBackground.WidthRequest = 330;
            }
            
            if (Common.DeviceUtils.IsIOS())
            {
                ConfirmButtonLayout.SizeChanged += SizeChangedHandler;
                TapGestureRecognizer longPressGesture = new TapGestureRecognizer();
                // The binding path resolves against the inherited BindingContext, so the tap runs
                // the command only when that context exposes it.
                longPressGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ViewModels.EducationInfoSearchViewModel.ClosePasswordPopupCommand));
                longPressGesture.Tapped += Container_Tapped;
                PopupScrollView.GestureRecognizers.Add(longPressGesture);
                MainVerticalStackLayout.HorizontalOptions = LayoutOptions.Fill;
                ModalBackground.HeightRequest = 526;
            }
        }
        
        private void SwitchEyeImage(object sender, EventArgs e)
        {
            // The icon is picked from the state before it flips, so a masked entry shows the open
            // eye once it is revealed.
            EyeImage.Source = Password.IsPassword ? Common.Const.IMAGE_OPEN_EYE : Common.Const.IMAGE_CLOSE_EYE;
            Password.IsPassword = !Password.IsPassword;
        }

        private void SizeChangedHandler(object sender, EventArgs e)
        {
            // The bottom padding is half of the height plus the bottom margin, so a height of 60
            // and a margin of 20 give 40.
            var centerY = ConfirmButtonLayout.Height + ConfirmButtonLayout.Margin.Bottom;
            centerY /= 2;
            ParentGrid.Padding = new Thickness(0, 0, 0, centerY);
        }

        private void Container_Tapped(object sender, TappedEventArgs e)
        {
            Common.ControlUtils.LooseFocusFromInputView(Password);
        }
        
        private void PopupBackgroundScrollView_BackgroundTouch(object sender, EventArgs e)
        {
            // Closes only when the context is this view model and the command allows it, but focus
            // is cleared in either case.
            if (BindingContext is ViewModels.EducationInfoSearchViewModel viewModel && viewModel.ClosePasswordPopupCommand.CanExecute(null))
            {
                viewModel.ClosePasswordPopupCommand.Execute(null);
            }
            Common.ControlUtils.LooseFocusFromInputView(Password);
        }
    }
