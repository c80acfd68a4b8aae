/*
 * Sizes the cell's main container per platform when the cell is built: a fixed height on iOS, and
 * on Android a width that fills the screen minus the container's own horizontal margins. The
 * overrides below only pass through to the base cell.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using ParentsApp.Common;
using Microsoft.Maui.Graphics;
using FFImageLoading.Maui;
using ParentsApp.Controls;

namespace ParentsApp.Views.Home.InfoArea.Education
{
    public partial class OneCellItemRenderer : VirtualViewCell
    {
        public OneCellItemRenderer()
        {
            // Must run first, since MainContainer is only assigned once the XAML has loaded.
            InitializeComponent();
            if (DeviceUtils.IsIOS())
            {
                MainContainer.HeightRequest = IOSInfoAreaSizeConst.EDUCATION_ONE_CELL_H;
            }
            if (DeviceUtils.IsAndroid())
            {
                // MainDisplayInfo.Width is in physical pixels, so dividing by density gives layout
                // units. For example, 1080 px at density 3 is 360, and margins of 8 + 8 leave a
                // width of 344.
                double density = DeviceDisplay.Current.MainDisplayInfo.Density;
                MainContainer.WidthRequest = DeviceDisplay.Current.MainDisplayInfo.Width / density - (MainContainer.Margin.Left + MainContainer.Margin.Right);
            }
        }

        /// <summary>
        /// ãƒã‚¤ãƒ³ãƒ‰ã‚³ãƒ³ãƒ†ã‚­ã‚¹ãƒˆå¤‰æ›´æ™‚ã‚³ãƒ¼ãƒ«ãƒãƒƒã‚¯
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // Only calls the base; none of these overrides add behavior.
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// å€¤å¤‰æ›´æ™‚ã‚³ãƒ¼ãƒ«ãƒãƒƒã‚¯
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// å€¤å¤‰æ›´å‰ã‚³ãƒ¼ãƒ«ãƒãƒƒã‚¯
        /// </summary>
        protected override void OnPropertyChanging([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);
        }

        /// <summary>
        /// è¦ªãƒšãƒ¼ã‚¸ãƒã‚¤ãƒ³ãƒ‰å®Œäº†æ™‚ã‚³ãƒ¼ãƒ«ãƒãƒƒã‚¯
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
        }
    }
}
