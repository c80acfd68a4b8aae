/*
 * Shows the signed-in parent's profile from the shared clsGeneral.currentUser.UserInfo object and
 * offers account actions from a toolbar action sheet. The refresh handler copies that object's
 * values into the binding context, labels and photo, and runs each time the page appears. The
 * toolbar handler builds its options from EmailStatus. It then pushes the edit, password or
 * activation page. For delete, it asks for confirmation, calls the data service and, on success,
 * logs out and replaces the whole app with a login page.
 */
namespace ParentsApp.Pages
{
    using Acr.UserDialogs;
    using ParentsApp.Pages.Register;
    using ParentsApp.Pages.userEdit;
    using POSApp.Helpers;
    using System;
    using System.Linq;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {
        public ProfilePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The handler reads neither argument, so passing nulls is fine; this reloads the
            // profile each time the page becomes visible, such as after returning from the edit
            // page.
            RefreshView_Refreshing(null, null);
        }

        private void RefreshView_Refreshing(object sender, EventArgs e)
        {
            // When UserInfo is null nothing is rebound and earlier values stay on screen, but the
            // refresh indicator is still cleared below.
            if (clsGeneral.currentUser.UserInfo != null)
            {
                BindingContext = clsGeneral.currentUser.UserInfo;
                LblAlert.IsVisible = !clsGeneral.currentUser.UserInfo.EmailStatus;
                // With no image string, Photo keeps whatever source it already had.
                if (!string.IsNullOrEmpty(clsGeneral.currentUser.UserInfo.AccountImage))
                {
                    Photo.Source = Tools.LoadImage(clsGeneral.currentUser.UserInfo.AccountImage);
                }

                // FirstOrDefault returns null when no country has this CountryID, so Name is read
                // conditionally.
                LblCountry.Text = clsGeneral.Countries.Where(c => c.ID == clsGeneral.currentUser.UserInfo.CountryID).FirstOrDefault()?.Name;
                LblEmailStatusName.Text = clsGeneral.currentUser.UserInfo.EmailStatusName;
                LblFullName.Text = LblFullName2.Text = clsGeneral.currentUser.UserInfo.FullName;
            }

            // Sits outside the null check, so the spinner stops in both branches.
            RefreshView.IsRefreshing = false;
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            var c = new System.Collections.Generic.List<string>();
            c.Add("تعديل بيانات الحساب");
            c.Add("تغيير كلمة المرور");
            // The activation option is offered only while the email is unverified, the same
            // condition that shows LblAlert.
            if (!clsGeneral.currentUser.UserInfo.EmailStatus)
            {
                c.Add("تفعيل الحساب");
            }

            // Cancel and delete are passed as separate buttons, so the result can also be either
            // of those texts. Any other result, such as a dismissed sheet, matches none of the
            // checks below and does nothing.
            var re = await DisplayActionSheet("تعديل الحساب", "إلغاء", "حذف الحساب", c.ToArray());
            if (re == "تعديل بيانات الحساب")
            {
                await Shell.Current.Navigation.PushAsync(new EditUserPage());
            }

            if (re == "تغيير كلمة المرور")
            {
                await Shell.Current.Navigation.PushAsync(new ChangeUserPassPage());
            }

            if (re == "تفعيل الحساب")
            {
                await Shell.Current.Navigation.PushAsync(new ActivePage(clsGeneral.currentUser.UserInfo.ID, clsGeneral.currentUser.UserInfo.Email, Settings.Password, false));
            }

            if (re == "حذف الحساب")
            {
                // The delete text is passed as the accept button, so DisplayAlert returns true only
                // when the user taps the delete button; dismissing the dialog counts as cancel.
                if (await DisplayAlert("حذف الحساب", "هل أنت متأكد من الحذف ؟\nسيتم حذف الحساب ولن تستطيع الدخول أو التسجيل مجدداً بنفس البيانات!", "حذف", "الغاء"))
                {
                    using (UserDialogs.Instance.Loading("يرجي الانتظار .."))
                    {
                        var x = await new DataService().DeleteParentAccount();
                        // Any status other than success falls through to the error alert, which
                        // appends the service message after a line break.
                        if (x.Status == RespondStatus.success)
                        {
                            Tools.Logout();
                            // Replacing MainPage with a new NavigationPage discards the current
                            // Shell and its navigation stack, so the user cannot navigate back
                            // into the deleted account.
                            Application.Current.MainPage = new NavigationPage(new LoginPage1());
                        }
                        else
                        {
                            await DisplayAlert("خطأ", "عفوا لم تتم العملية \n" + x.Message, "حسناً");
                        }
                    }
                }
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Opens the same activation page as the action sheet's activation option, with the
            // same arguments.
            await Shell.Current.Navigation.PushAsync(new ActivePage(clsGeneral.currentUser.UserInfo.ID, clsGeneral.currentUser.UserInfo.Email, Settings.Password, false));
        }
    }
}
