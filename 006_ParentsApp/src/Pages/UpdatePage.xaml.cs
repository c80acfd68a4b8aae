/*
 * Shows the message from clsGeneral.version. A button click hands clsGeneral.AppUri to the
 * platform launcher to open.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdatePage : ContentPage
    {
        public UpdatePage()
        {
            InitializeComponent();
            Lbl.Text = clsGeneral.version.Message;
        }

        private async void Button_Clicked(object sender, System.EventArgs e)
        {
            await Launcher.OpenAsync(clsGeneral.AppUri);
        }
    }
}
