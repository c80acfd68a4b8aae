/*
 * Shows a Mopups popup page whose tap handler does nothing.
 */
using Microsoft.Maui.Controls;
using Mopups.Pages;

namespace ParentsApp.Views.Home
{
    public partial class OverlayBackgroundView : PopupPage
    {
        public OverlayBackgroundView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Taps land here but change no state.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // do nothing.
        }
    }
}
