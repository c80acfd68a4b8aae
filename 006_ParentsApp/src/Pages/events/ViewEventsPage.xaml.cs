using System.Threading.Tasks;
using ParentsApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewEventsPage : ContentPage
    {
        DataService ds = new DataService();
        public ViewEventsPage(Events events)
        {
            InitializeComponent();
            BindingContext = events;
            // Not awaited, so the page opens without waiting for the view report.
            UpdateEventsView(events.UserID, events.ID);
        }
        private async Task UpdateEventsView(int UserID, int ID)
        {
            var _Result = await ds.UpdateEventsView(UserID, ID);
        }
    }
}
