using ParentsApp.Common;
using ParentsApp.ViewModels;
using ParentsApp.Services;


namespace ParentsApp.Views
{
    public partial class SmsPhoneVerificationView : ContentPage
    {
        /// <summary>
        /// Taken from the BindingContext set during XAML load; null if that context is not a
        /// SmsPhoneVerificationViewModel.
        /// </summary>
        private SmsPhoneVerificationViewModel viewModel;

        public SmsPhoneVerificationView()
        {
            InitializeComponent();

            viewModel = BindingContext as SmsPhoneVerificationViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (DeviceUtils.IsIOS())
            {
                var safeAreaBottom = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaBottom();
                var safeAreaTop = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaTop();

                // Negative padding extends the page into the iOS safe insets.
                Padding = new Thickness(0, -safeAreaTop, 0, -safeAreaBottom);
                // The header row grows by the top inset so its content stays below the status
                // area.
                MainGrid.RowDefinitions[0].Height = Const.HEIGHT_HEADER_WITHOUT_SAFE_AREA + safeAreaTop;
            }
        }

        private void Container_Tapped(object sender, TappedEventArgs e)
        {
            // Every box is unfocused because the tap does not say which one holds focus.
            ControlUtils.LooseFocusFromInputView(SmsCode1);
            ControlUtils.LooseFocusFromInputView(SmsCode2);
            ControlUtils.LooseFocusFromInputView(SmsCode3);
            ControlUtils.LooseFocusFromInputView(SmsCode4);
            ControlUtils.LooseFocusFromInputView(SmsCode5);
            ControlUtils.LooseFocusFromInputView(SmsCode6);
        }

        private void MoveNext(object sender, TextChangedEventArgs args)
        {
            // Clearing a box raises an empty value and must not move focus.
            if (!string.IsNullOrEmpty(args.NewTextValue))
            {
                Border currentBorder = (sender as Entry).Parent as Border;
                IList<IView> grandParentCildrenList = (currentBorder.Parent as Grid).Children;

                int currentIndex = grandParentCildrenList.IndexOf(currentBorder);
                // After the last box, focus wraps to index 0.
                int nextIndex = currentIndex + 1 >= grandParentCildrenList.Count ? 0 : currentIndex + 1;

                ((grandParentCildrenList.ElementAt(nextIndex) as Border).Content as Entry)?.Focus();
            }
        }
    }
}
