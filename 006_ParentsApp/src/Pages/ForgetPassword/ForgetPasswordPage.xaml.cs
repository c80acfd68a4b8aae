/*
 * Runs the password-recovery screen. On a button click it checks the email field and normalises
 * its digits, then asks the data service for forgotten-password info. On success it pushes a reset
 * page that carries the same email; on failure it shows an alert, with a fixed message for code
 * 101 and the service's own message otherwise.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.ForgetPassword
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPasswordPage : ContentPage
    {
        DataService ds = new DataService();
        public ForgetPasswordPage()
        {
            InitializeComponent();
        }

        private async void BtnSearch_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TxtEmail.Text))
            {
                TxtEmail.Focus();
                await DisplayAlert("الايميل", "يرجي ادخال البريد الالكتروني الخاص بك", "موافق");
                return;
            }

            // The converted text is written back into the field, so the service call and the reset
            // page both get the same normalised email.
            TxtEmail.Text = Tools.ConvertNumbers(TxtEmail.Text);

            try
            {
                using (Acr.UserDialogs.UserDialogs.Instance.Loading("يرجي الانتظار ..."))
                {

                    var s = await ds.UserForgetPasswordinfo(TxtEmail.Text);

                    if (s.Status == RespondStatus.success)
                    {
                        await Navigation.PushAsync(new ResetPasswordPage(TxtEmail.Text));
                    }
                    else
                    {
                        if (s.Code == 101)
                        {
                            await DisplayAlert("خطأ", "عفوا البيانات غير صحيحة", "موافق");

                        }
                        else
                        {

                            await DisplayAlert("خطأ", "عفوا لم تتم العملية " + Environment.NewLine + s.Message, "موافق");

                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // Catching here keeps an exception thrown in this async void handler from
                // escaping, and shows its message instead.
                await DisplayAlert("خطأ", ex.Message, "موافق");

            }
        }
    }
}
