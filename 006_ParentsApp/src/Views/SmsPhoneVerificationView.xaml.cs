/*
 * Code-behind for a page with six SMS code fields: it takes its view model from the binding
 * context, on iOS extends the page under both safe-area insets while enlarging the header row by
 * the top inset, and clears focus from every code field on a container tap.
 */
using ParentsApp.Common;
using ParentsApp.ViewModels;
using ParentsApp.Services;


namespace ParentsApp.Views
{
    public partial class SmsPhoneVerificationView : ContentPage
    {
        private SmsPhoneVerificationViewModel viewModel;

        public SmsPhoneVerificationView()
        {
            InitializeComponent();

            // The as cast leaves the field null if the context is missing or another type.
            viewModel = BindingContext as SmsPhoneVerificationViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (DeviceUtils.IsIOS())
            {
                var safeAreaBottom = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaBottom();
                var safeAreaTop = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaTop();

                // Negative padding pulls content into the inset areas.
                Padding = new Thickness(0, -safeAreaTop, 0, -safeAreaBottom);
                MainGrid.RowDefinitions[0].Height = Const.HEIGHT_HEADER_WITHOUT_SAFE_AREA + safeAreaTop;
            }
        }

        private void Container_Tapped(object sender, TappedEventArgs e)
        {
            ControlUtils.LooseFocusFromInputView(SmsCode1);
            ControlUtils.LooseFocusFromInputView(SmsCode2);
            ControlUtils.LooseFocusFromInputView(SmsCode3);
            ControlUtils.LooseFocusFromInputView(SmsCode4);
            ControlUtils.LooseFocusFromInputView(SmsCode5);
            ControlUtils.LooseFocusFromInputView(SmsCode6);
        }
    }
}
