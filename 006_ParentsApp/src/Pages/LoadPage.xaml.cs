/*
 * Runs app startup: it reads the remote version file and sends the user to UpdatePage when the
 * server lists a newer build for the running platform. Otherwise it points API calls at the
 * service address from that file and logs in with the credentials given to the constructor. A
 * successful login saves those credentials and the user, then registers the user's GUID with
 * OneSignal. It loads today's date, then fetches countries, the dashboard and the hub online state
 * in parallel, storing results in shared clsGeneral fields. Only then does AppShell become the
 * main page; missing or rejected credentials go to LoginPage1 instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Newtonsoft.Json;
using OneSignalSDK.DotNet;
using ParentsApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadPage : ContentPage
    {
        /// <summary>
        /// If either credential is null or empty, startup goes to the login page without calling
        /// the service.
        /// </summary>
        string UserOrEmail;
        string Password;
        DataService ds = new DataService();
        public LoadPage(string _UserOrEmail,string _Password)
        {
            InitializeComponent();
            UserOrEmail = _UserOrEmail;
            Password = _Password;
           
        }
        protected override async void OnAppearing()
        {
          try
          {
            base.OnAppearing();
            clsGeneral.DateType = global::POSApp.Helpers.Settings.DateType;
            // When the version check fails, startup stops after an alert with the spinner stopped,
            // so clsGeneral.version is read only after a successful check.
            var c = await Tools.GetVersion("https://updates.example/files/xml/Versions.xml");
                    if (!c)
                    {
                        await Application.Current.MainPage.DisplayAlert("خطأ", "عفوا حدث خطأ أثناء فتح التطبيق", "موافق");
                        Loading.IsRunning = false;
                        return;
                    }
                    // If the server build number is higher than the app's own, for example 12
                    // against 11, startup goes to UpdatePage and nothing else loads.
                    if (Device.RuntimePlatform == "Android" && clsGeneral.version.AndroidNumber > clsGeneral.Android_Version)
            {
                Application.Current.MainPage = new UpdatePage();
                return;
            }
            else if (Device.RuntimePlatform == "iOS" && clsGeneral.version.iPhoneNumber > clsGeneral.iOS_Version)
            {
                Application.Current.MainPage = new UpdatePage();
                return;
            }

            // This is set before any DataService call below, so those calls use the address from
            // the version file.
            ApiServiceConstants.BASE_API_ADDRESS = clsGeneral.version.ServiceURL;

                    if(string.IsNullOrEmpty(UserOrEmail) || string.IsNullOrEmpty(Password))
                    {
                        Application.Current.MainPage = new NavigationPage(new LoginPage1());
                        return;
                    }
                    var resault = await ds.Login(UserOrEmail, Password);
                    if(resault.Status == RespondStatus.success)
                    {
                        // ObjectData is turned into a string and parsed as Parent before the login
                        // is saved.
                        var data = JsonConvert.DeserializeObject<Parent>(Convert.ToString(resault.ObjectData));
                        POSApp.Helpers.Settings.UserNameOrEmail = UserOrEmail;
                        POSApp.Helpers.Settings.Password = Password;
                        Tools.SaveLogin(data);
                    }
                    else
                    {
                        Application.Current.MainPage = new NavigationPage(new LoginPage1());
                        return;
                    }
                    // A OneSignal failure is swallowed here so that notification registration
                    // cannot stop startup.
                    try
                    {
                        OneSignal.Login(clsGeneral.currentUser.UserInfo.GUID.ToString());
                    }
                    catch (Exception)
                    {
                    }
                    await GetTodayDate();
                    // The three tasks run at once; errors from the dashboard or hub calls reach
                    // the outer catch, while a countries failure only sets LoadError.
                    await Task.WhenAll(new List<Task> { GetCountries(), GetParentDashboard(), App.hubConnectionManager.IsOnline(true) });

             Application.Current.MainPage = new AppShell();
          }
            catch(Exception ex)
            {
                // On any error the page stays put, showing the error label and hiding the spinner,
                // and the alert includes the exception message.
                LblErorr.IsVisible = true;
                Loading.IsVisible = false;
                await Application.Current.MainPage.DisplayAlert("خطأ", "عفوا حدث خطأ أثناء فتح التطبيق" + Environment.NewLine + ex.Message, "موافق");
          }
        }
        private async Task GetCountries()
        {
            try
            {
                clsGeneral.Countries = await ds.GetCountries();
            }
            catch
            {
                clsGeneral.LoadError = true;
            }
        }
        /// <summary>
        /// On success, it stores today's date and builds a CustmDate of type "g" whose Gregorian
        /// date uses en-US and whose Hijri date uses ar-SA, both as yyyy-MM-dd; otherwise it
        /// returns null and leaves the shared values as they were.
        /// </summary>
        public async Task<TodayDate> GetTodayDate()
        {
            Response response = await ds.GetTodayDate();
            if (response.Status == RespondStatus.success)
            {
                clsGeneral.TodayDate = JsonConvert.DeserializeObject<TodayDate>(Convert.ToString(response.ObjectData));

                clsGeneral.TodayCustmDate = new CustmDate
                {
                    DateType = "g",
                    Gdate = clsGeneral.TodayDate.LocalGregorian.ToString("yyyy-MM-dd", CultureInfo.GetCultureInfo("en-US")),
                    Hdate = clsGeneral.TodayDate.LocalHijri.ToString("yyyy-MM-dd", CultureInfo.GetCultureInfo("ar-SA"))
                };
                return clsGeneral.TodayDate;
            }
            return null;
        }
        /// <summary>
        /// On success, it stores the parsed dashboard in clsGeneral.DashboardInfo and returns it;
        /// otherwise it returns null.
        /// </summary>
        public async Task<ParentDashboard> GetParentDashboard()
        {
            Response response = await ds.GetParentDashboard();
            if (response.Status == RespondStatus.success)
            {
                clsGeneral.DashboardInfo = JsonConvert.DeserializeObject<ParentDashboard>(Convert.ToString(response.ObjectData));

                return clsGeneral.DashboardInfo;
            }
            return null;

        }

    }
}
