/*
 * Home dashboard page: it binds to dashboard data shared through clsGeneral, shows the signed-in
 * user's name and photo, reloads the dashboard on pull-to-refresh and opens detail pages from
 * buttons. A refresh runs through RefreshView_Refreshing into GetParentDashboard. That method asks
 * DataService for data, parses it into a ParentDashboard, stores it in clsGeneral.DashboardInfo
 * and rebinds the page.
 */
using Newtonsoft.Json;
using System;
using ParentsApp.Models;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {

        public HomePage()
        {
            InitializeComponent();
            // Binds whatever dashboard is stored at construction time; a later successful refresh
            // replaces it.
            BindingContext = clsGeneral.DashboardInfo;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so name and photo are refreshed after returning from a
            // pushed page; skipped entirely when no user info is set.
            if (clsGeneral.currentUser != null && clsGeneral.currentUser.UserInfo != null)
            {
                LblUserFullName.Text = clsGeneral.currentUser.UserInfo.FullName;
                if (!string.IsNullOrEmpty(clsGeneral.currentUser.UserInfo.AccountImage))
                {
                    Photo.Source = Tools.LoadImage(clsGeneral.currentUser.UserInfo.AccountImage);
                }
            }
        }

        DataService ds = new DataService();
        public async Task< ParentDashboard> GetParentDashboard()
        {
            Response res = await ds.GetParentDashboard();
            if (res.Status == RespondStatus.success)
            {
                // ObjectData is turned into a string and parsed as JSON; the result overwrites the
                // shared cache.
                clsGeneral.DashboardInfo = JsonConvert.DeserializeObject<ParentDashboard>(Convert.ToString(res.ObjectData));
                // Reassigning the static field does not change the page's existing BindingContext,
                // so it is set again here.
                BindingContext = clsGeneral.DashboardInfo;
                return clsGeneral.DashboardInfo;
            }
            // Any non-success status leaves the cached data and the binding untouched.
            return null;
        }

        private async void RefreshView_Refreshing(object sender, EventArgs e)
        {
            try
            {
                await GetParentDashboard();
                // IsRefreshing is reset on both paths so the spinner stops; any exception is shown
                // as an alert.
                RefreshView.IsRefreshing = false;
            }
            catch (Exception ex)
            {
                RefreshView.IsRefreshing = false;
                await DisplayAlert("خطأ", ex.Message, "موافق");
            }
        }

        private async void Absense_Clicked(object sender, EventArgs e)
        {
            // Each button handler closes the flyout, then pushes a new page instance.
            Shell.Current.FlyoutIsPresented = false;
            await Shell.Current.Navigation.PushAsync(new AbsencePage());
        }

        private async void Late_Clicked(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = false;
            await Shell.Current.Navigation.PushAsync(new LatePage());
        }

        private async void Behavior_Clicked(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = false;
            await Shell.Current.Navigation.PushAsync(new BehaviorPage());
        }

        private async void Notes_Clicked(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = false;
            await Shell.Current.Navigation.PushAsync(new NotesPage());
        }

        private async void HomeWork_Clicked(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = false;
            await Shell.Current.Navigation.PushAsync(new HomeWorkPage());
        }

        private async void Messages_Clicked(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = false;
            await Shell.Current.Navigation.PushAsync(new MessagesPage());
        }

        private async void News_Clicked(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = false;
            await Shell.Current.Navigation.PushAsync(new NewsPage());
        }

        private async void Events_Clicked(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = false;
            await Shell.Current.Navigation.PushAsync(new EventsPage());
        }


    }
}
