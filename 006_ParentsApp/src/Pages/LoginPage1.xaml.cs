/*
 * Login page that checks both entry fields, converts their numbers, makes sure a service URL has
 * been loaded, and then calls the login service. On success it saves the credentials and the
 * parsed Parent, then replaces the app's main page. GetVersion runs each time the page appears,
 * and again before login if ServiceURL is still empty. The other two handlers push the
 * registration and forgotten-password pages.
 */
using ParentsApp.Models;
using POSApp.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage1 : ContentPage
    {
        /// <summary>
        /// One DataService instance is created with the page and reused for every login attempt.
        /// </summary>
        DataService ds = new DataService();
        public LoginPage1()
        {
            InitializeComponent();
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            // This only checks for empty text, so whitespace passes here and is trimmed to an
            // empty string at the call below.
            if (string.IsNullOrEmpty(TxtUserName.Text))
            {
                TxtUserName.Focus();
                await DisplayAlert("المستخدم", "يرجي كتابة اسم المستخدم أو البريد الخاص بالحساب", "موافق");
                return;
            }
            if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                TxtPassword.Focus();
                await DisplayAlert("كلمة المرور", "يرجي كتابة كلمة المرور", "موافق");
                return;
            }

            // The converted text is written back into the fields, so both the login call and the
            // saved settings use the converted values.
            TxtPassword.Text = Tools.ConvertNumbers(TxtPassword.Text);
            TxtUserName.Text = Tools.ConvertNumbers(TxtUserName.Text);

            // This retries when the load in OnAppearing left ServiceURL empty, and login still
            // goes ahead if the retry fails too.
            if (string.IsNullOrEmpty(clsGeneral.version.ServiceURL))
            {
                await GetVersion();

            }

            try
            {
                // Disposing the loading dialog closes it, including when the call throws.
                using (Acr.UserDialogs.UserDialogs.Instance.Loading("يرجي الانتظار ..."))
                {
                    var res = await ds.Login(TxtUserName.Text.Trim(), TxtPassword.Text.Trim());
                    if (res.Status == RespondStatus.success)
                    {
                        var result = Newtonsoft.Json.JsonConvert.DeserializeObject<Parent>(Convert.ToString(res.ObjectData));
                        Settings.UserNameOrEmail = TxtUserName.Text.Trim();
                        Settings.Password = TxtPassword.Text.Trim();

                        Tools.SaveLogin(result);
                        // Setting MainPage replaces the navigation stack, so Back cannot return to
                        // this page.
                        Application.Current.MainPage = new LoadPage(Settings.UserNameOrEmail, Settings.Password);
                    }
                    else
                    {
                        // Code 101 gets a fixed wrong-credentials message, while any other failure
                        // shows the server's Message.
                        if (res.Code == 101)
                        {
                            await DisplayAlert("خطأ", "عفوا البيانات غير صحيحة", "موافق");

                        }
                        else
                        {
                            await DisplayAlert("خطأ", "عفوا لم تتم العملية " + Environment.NewLine + res.Message, "موافق");

                        }

                    }

                }
            }
            catch (Exception ex)
            {

                await DisplayAlert("خطأ", ex.Message, "موافق");
            }
        }

        private async void BtnRegister_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Register.RegisterPage());
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ForgetPassword.ForgetPasswordPage());
        }

        private async Task GetVersion()
        {
            using (Acr.UserDialogs.UserDialogs.Instance.Loading("يرجي الانتظار ..."))
            {
                var result = await Tools.GetVersion("https://updates.example/files/xml/config.xml");
                // A false result means the config fetch failed, and only an alert follows.
                if (result)
                {
                    // The URL is copied before the empty check, so an empty value is copied as
                    // well.
                    ApiServiceConstants.BASE_API_ADDRESS = clsGeneral.version.ServiceURL;
                    if (string.IsNullOrEmpty(clsGeneral.version.ServiceURL))
                    {
                        await Application.Current.MainPage.DisplayAlert("خطأ", "عفوا حدث خطأ أثناء فتح التطبيق", "موافق");
                        return;
                    }
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("خطأ", "عفوا حدث خطأ أثناء فتح التطبيق يرجي إعادة فتح التطبيق", "موافق");
                }
            }
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, including after returning from the pushed
            // registration or password pages.
            await GetVersion();
        }
    }
}
