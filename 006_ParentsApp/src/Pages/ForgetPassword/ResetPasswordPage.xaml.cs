/*
 * Completes a password reset for the email address handed to the constructor. The save handler
 * checks the code and password fields in a fixed order and stops at the first failure, focusing
 * the field and showing an alert. It then rewrites all three fields through Tools.ConvertNumbers
 * and sends the email, trimmed code and password via DataService.UserSetPasswordinfo behind a
 * loading dialog. Finally it maps the response status or code to an alert.
 */
using Acr.UserDialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.ForgetPassword
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPasswordPage : ContentPage
    {
        DataService ds = new DataService();
        string EmailID = "";
        /// <summary>
        /// The email is stored as given, with no check, and reused unchanged in the request.
        /// </summary>
        public ResetPasswordPage(string _EmailID)
        {
            InitializeComponent();
            EmailID = _EmailID;
        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TxtCode.Text))
            {
                TxtCode.Focus();
                await DisplayAlert("الايميل", "يرجي ادخال الكود المرسل علي البريد الالكتروني الخاص بك", "موافق");
                return;
            }
            if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                TxtPassword.Focus();
                await DisplayAlert("كلمة المرور", "يرجي ادخال كلمة المرور", "موافق");
                return;
            }
            // Length is counted before Tools.ConvertNumbers runs, so a 7-character entry is
            // rejected; the content itself is not checked.
            if (TxtPassword.Text.Length < 8)
            {
                TxtPassword.Focus();
                await DisplayAlert("كلمة المرور", "يرجي ادخال كلمة المرور لا تقل عن 8 حروف وأرقام", "موافق");
                return;
            }
            // Both fields are compared as typed, before conversion, so they must match exactly.
            if (TxtPassword.Text != TxtPasswordConfirm.Text)
            {
                TxtPasswordConfirm.Focus();
                await DisplayAlert("كلمة المرور", "كلمة المرور غير متطابقة", "موافق");
                return;
            }
            // The converted values are written back into the visible fields. Only the code is
            // trimmed when sent.
            TxtPassword.Text = Tools.ConvertNumbers(TxtPassword.Text);
            TxtPasswordConfirm.Text = Tools.ConvertNumbers(TxtPasswordConfirm.Text);
            TxtCode.Text = Tools.ConvertNumbers(TxtCode.Text);
            try
            {
                // The loading dialog is disposed when the using block exits, even if the call
                // throws, so it is gone before the catch alert appears.
                using (UserDialogs.Instance.Loading("يرجي الانتظار ...", null, null, true))
                {
                    var s = await ds.UserSetPasswordinfo(EmailID, TxtCode.Text.Trim(), TxtPassword.Text);
                    // Success is checked first. Otherwise Code picks the alert, and any other code
                    // shows the server's Message.
                    if (s.Status == RespondStatus.success)
                    {
                        await DisplayAlert("تم", "تم تغيير كلمة المرور بنجاح", "موافق");

                    }
                    else if (s.Code == 101)
                    {
                        await DisplayAlert("خطأ", "عفوا البيانات غير صحيحة", "موافق");
                    }
                    else if (s.Code == 103)
                    {
                        await DisplayAlert("خطأ", "عفوا المستخدم محظور", "موافق");
                    }
                    else if (s.Code == 104)
                    {
                        await DisplayAlert("خطأ", "كلمة مرور ضعيفة", "موافق");
                    }
                    else if (s.Code == 105)
                    {
                        await DisplayAlert("خطأ", "عفوا الكود خطأ", "موافق");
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
    }
}
