/*
 * Activation page that sends the typed code and the parent id to the data service, and on success
 * saves the credentials in settings and replaces the main page with LoadPage. The id, email and
 * password come in through the constructor, are kept in fields, and are used by both button
 * handlers. The "later" button skips the service call but saves the credentials and navigates the
 * same way. A failed activation shows an alert picked by response code, or the exception's
 * message.
 */
using Acr.UserDialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivePage : ContentPage
    {
        DataService ds = new DataService();
        int ParentID;
        string Email;
        string Password;

        /// <summary>
        /// Passing false for ShowBtnLater hides the later button, so the user cannot skip
        /// activation from this page.
        /// </summary>
        public ActivePage(int _ParentID, string _Email, string _Password,bool ShowBtnLater = true)
        {
            InitializeComponent();
            ParentID = _ParentID;
            Email = _Email;
            Password = _Password;
            BtnActiveLater.IsVisible = ShowBtnLater;
        }

        private async void BtnActive_Clicked(object sender, EventArgs e)
        {
            // An empty or null code puts focus on the field, shows an alert and returns before any
            // service call.
            if (string.IsNullOrEmpty(TxtCode.Text) == true)
            {
                TxtCode.Focus();
                await DisplayAlert("الكود", "يرجي ادخال كود التفعيل المرسل علي البريد الالكتروني الخاص بك", "موافق");
                return;
            }

            try
            {
                // The converted text is written back to the field, so the user sees the value that
                // is then trimmed and sent.
                TxtCode.Text = Tools.ConvertNumbers(TxtCode.Text);
                // Disposing the loading dialog at the end of the block also hides it when an
                // exception is thrown.
                using (UserDialogs.Instance.Loading("يرجي الانتظار ..."))
                {

                    var s = await ds.ActiveAccount(TxtCode.Text.Trim(),ParentID.ToString());

                    if (s.Status == RespondStatus.success)
                    {
                        POSApp.Helpers.Settings.UserNameOrEmail = Email.Trim();
                        POSApp.Helpers.Settings.Password = Password.Trim();
                        // This null check lets activation go ahead even when no current user is
                        // loaded.
                        if(clsGeneral.currentUser != null && clsGeneral.currentUser.UserInfo != null)
                        {
                            clsGeneral.currentUser.UserInfo.EmailStatus = true;
                        }
                        // Because MainPage is replaced rather than pushed, there is no back
                        // navigation to this page.
                        Application.Current.MainPage = new LoadPage(Email,Password);
                    }
                    else if(s.Code == 101)
                    {
                        await DisplayAlert("خطأ", "عفوا البيانات غير صحيحة", "موافق");

                    }
                    else if (s.Code == 102)
                    {
                        await DisplayAlert("خطأ", "الحساب مفعل من قبل", "موافق");

                    }
                    else if (s.Code == 103)
                    {
                        await DisplayAlert("خطأ", "عفو الحساب محظور يرجي التواصل مع الدعم الفني", "موافق");

                    }
                    else if (s.Code == 104)
                    {
                        await DisplayAlert("خطأ", "عفوا كود التفعيل خطأ", "موافق");

                    }
                    else
                    {
                        // Any code not listed above shows the server's own message after a line
                        // break.
                        await DisplayAlert("خطأ", "عفوا لم تتم العملية " + Environment.NewLine + s.Message, "موافق");

                    }
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("خطأ", ex.Message, "موافق");
            }

        }

        private void BtnActiveLater_Clicked(object sender, EventArgs e)
        {
            // The settings store trimmed values, while LoadPage gets the untrimmed fields, as in
            // the activation path.
            POSApp.Helpers.Settings.UserNameOrEmail = Email.Trim();
            POSApp.Helpers.Settings.Password = Password.Trim();
            Application.Current.MainPage = new LoadPage(Email, Password);
        }
    }
}
