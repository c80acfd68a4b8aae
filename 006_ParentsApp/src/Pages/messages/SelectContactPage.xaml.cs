/*
 * Loads the parent's chat contacts and schools from DataService, tags each contact with its school
 * name, and shows them in a list that can be searched and tapped to open a chat. OnAppearing and
 * pull-to-refresh both run GetContacts, which rebuilds the Contacts and Schools fields and rebinds
 * ContactList. Search filters the current Contacts, and tapping a contact pushes a ChatPage onto
 * the Shell navigation stack.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using ParentsApp.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectContactPage : ContentPage
    {
        /// <summary>
        /// Replaced by a new collection on each successful load, so the list has to be rebound
        /// after every GetContacts call.
        /// </summary>
        ObservableCollection<ChatContact> Contacts = new ObservableCollection<ChatContact>();
        ObservableCollection<SchoolInfo> Schools = new ObservableCollection<SchoolInfo>();
        DataService ds = new DataService();
        public SelectContactPage()
        {
            InitializeComponent();
            
        }
        async Task GetContacts()
        {
            // Clearing first means a failed contacts request leaves the list empty rather than
            // showing stale entries.
            Contacts.Clear();
            Response res_Cnts = await ds.GetChatContacts();
            if (res_Cnts.Status == RespondStatus.success)
            {
                Contacts = JsonConvert.DeserializeObject<ObservableCollection<ChatContact>>(
                                Convert.ToString(res_Cnts.ObjectData));
            }
            Response res_sch = await ds.GetParentSchools();
            if (res_sch.Status == RespondStatus.success)
            {
                Schools = JsonConvert.DeserializeObject<ObservableCollection<SchoolInfo>>(
                                Convert.ToString(res_sch.ObjectData));
            }

            foreach (var school in Schools)
            {
                // Marhala_ID is a string, so the school ID is converted before comparing: SchoolID
                // 5 matches "5". Contacts with no matching school keep their deserialized
                // SchoolName.
                Contacts.Where(c => c.Marhala_ID == school.SchoolID.ToString()).ToList()
                    .ForEach(c => c.SchoolName = school.SchoolName);
            }
            ContactList.ItemsSource = Contacts;
            // Stops the pull-to-refresh spinner once the list is bound.
            ContactList.IsRefreshing = false;
        }
        void Searsh()
        {
            if (string.IsNullOrEmpty(SearchBar.Text))
            {
                ContactList.ItemsSource = Contacts;
                return;
            }
            // string.Contains is case-sensitive here, so "ali" does not match "Ali".
            ContactList.ItemsSource = Contacts.Where(c => c.FullName.Contains(SearchBar.Text)
                    || c.SchoolName.Contains(SearchBar.Text));
        }
        private async void ContactList_Refreshing(object sender, EventArgs e)
        {
            await GetContacts();
        }

        private async void ContactList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var contact = e.Item as ChatContact;
            if (contact != null)
            {
                await Shell.Current.Navigation.PushAsync(new ChatPage(null, contact));
            }
        }
        private void SearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            Searsh();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            Searsh();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The using block disposes the loading dialog, which hides it when GetContacts
            // finishes or throws.
            using (var dialog = UserDialogs.Instance.Loading(text: "يرجي الانتظار .."))
            {
                await GetContacts();
            }
        }
    }
}
