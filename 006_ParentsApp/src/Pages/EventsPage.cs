/*
 * Loads a parent's events from DataService into the page's list, reloads them on pull-to-refresh
 * and opens a detail page for a tapped event. Both the constructor and the refresh handler call
 * GetData with the same request model, and GetData alone rebinds the list's items and ends the
 * refresh indicator.
 */
using RenvaTo.Prirovo.Models;
using Newtonsoft.Json;
using ParentsApp.Models;
using ParentsApp.Pages.events;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventsPage : ContentPage
    {
        ObservableCollection<Events> DataList = new ObservableCollection<Events>();
        DataService ds = new DataService();
        ParentGetDataRequestModel SearchModel = new ParentGetDataRequestModel();
        public EventsPage()
        {
            InitializeComponent();
            // Not awaited, so the constructor returns before the events arrive and the list fills
            // in later.
            GetData(SearchModel);
        }
        private async void ListControl_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Events listItem = e.Item as Events;
            if (listItem != null)
            {
                await Shell.Current.Navigation.PushAsync(new ViewEventsPage(listItem));
            }
        }

        private async void ListControl_Refreshing(object sender, System.EventArgs e)
        {
            await GetData(SearchModel);
        }
        private async Task GetData(ParentGetDataRequestModel requestModel)
        {
            // Clearing the collection that is already bound empties the visible list while the
            // request runs, and leaves it empty if the status is not success.
            DataList.Clear();
            var response = await ds.GetParentEvents(requestModel);
            if (response.Status == RespondStatus.success)
            {
                // This assigns a new collection instead of filling the old one, which is why
                // ItemsSource is set again below.
                DataList = JsonConvert.DeserializeObject<ObservableCollection<Events>>(Convert.ToString(response.ObjectData));
            }
            ListControl.ItemsSource = DataList;
            // Stops the pull-to-refresh spinner whatever the status check decided.
            ListControl.IsRefreshing = false;
        }
    }
}
