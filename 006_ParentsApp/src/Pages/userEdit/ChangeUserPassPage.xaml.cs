/*
 * Lets a signed-in user change their password in two steps. The Next button runs Check, which
 * encodes the typed old password with Tools.EncodePassword and compares it against the encoded
 * password held in clsGeneral.currentUser. Only on a match does it swap the old-password group for
 * the new-password group. The Save button validates the new entry and sends the old and new
 * passwords to DataService. On success it updates both Settings.Password and the in-memory encoded
 * password, then pops back to the previous page.
 */
using POSApp.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.userEdit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeUserPassPage : ContentPage
    {
        private DataService ds = new DataService();

        public ChangeUserPassPage()
        {
            InitializeComponent();
        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                TxtPassword.Focus();
                await DisplayAlert("كلمة المرور", "يرجي ادخال كلمة المرور", "موافق");
                return;
            }
            // Length is checked on the raw text, before Tools.ConvertNumbers runs below; for
            // example "abc12345" has 8 characters and passes.
            if (TxtPassword.Text.Length < 8)
            {
                TxtPassword.Focus();
                await DisplayAlert("كلمة المرور", "يرجي ادخال كلمة المرور لا تقل عن 8 حروف وأرقام", "موافق");
                return;

            }
            if (TxtPassword.Text != TxtPasswordConfirm.Text)
            {
                TxtPasswordConfirm.Focus();
                await DisplayAlert("كلمة المرور", "كلمة المرور غير متطابقة", "موافق");
                return;
            }
            try
            {
                // Check applies the same conversion before encoding, so the encoded value saved on
                // success stays comparable with what Check computes next time.
                TxtPassword.Text = Tools.ConvertNumbers(TxtPassword.Text);
                TxtPasswordConfirm.Text = Tools.ConvertNumbers(TxtPasswordConfirm.Text);

                using (Acr.UserDialogs.UserDialogs.Instance.Loading("يرجي الانتظار ..."))
                {
                    var s = await ds.UserChangePasswordinfo(TxtOldPassword.Text, TxtPassword.Text);
                    // Any other status keeps the page open and adds the server's message to the
                    // alert on a new line.
                    if (s.Status == RespondStatus.success)
                    {
                        Settings.Password = TxtPassword.Text;
                        clsGeneral.currentUser.UserInfo.UserPassword = Tools.EncodePassword(TxtPassword.Text);
                        await DisplayAlert("تم", "تم تغيير كلمة المرور بنجاح", "موافق");
                        await Shell.Current.Navigation.PopAsync();
                    }
                    else
                    {
                        await DisplayAlert("خطأ", "عفوا لم تتم العملية " + Environment.NewLine + s.Message, "موافق");
                    }
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("خطأ", ex.Message, "موافق");
            }
        }

        private void BtnNext_Clicked(object sender, EventArgs e)
        {
            Check();
        }

        private void Check()
        {
            // An empty entry does nothing, and no error is shown.
            if (!string.IsNullOrEmpty(TxtOldPassword.Text))
            {
                TxtOldPassword.Text = Tools.ConvertNumbers(TxtOldPassword.Text);
                if ((clsGeneral.currentUser.UserInfo.UserPassword) == Tools.EncodePassword(TxtOldPassword.Text))
                {
                    NewPassGroup.IsVisible = true;
                    OldGroup.IsVisible = false;
                }
                else
                {
                    // On a mismatch the old-password group stays visible, so the user can retry.
                    LblError.Text = "كلمة المرور خطأ";
                }

            }
        }
    }
}
