/*
 * Registration screen logic. When the page appears, it loads the country list into CountryPicker
 * behind a loading dialog. The save button checks the form fields one after another and stops at
 * the first failure with an alert, usually focusing that field. Valid input is normalised with
 * Tools helpers and sent through DataService.Register. The response's Status and Code then decide
 * between moving to ActivePage and showing one of several error alerts. Saving needs a selected
 * country, so Load must have filled the picker first.
 */
using Acr.UserDialogs;
using ParentsApp.Custom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : ContentPage
    {
        /// <summary>
        /// One DataService instance serves both the country loading and the registration call for
        /// the page's lifetime.
        /// </summary>
        private DataService ds = new DataService();
        List<Country> countries = new List<Country>();
        public RegisterPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs on every appearance, including returning from a pushed page, so the country
        /// list is fetched again each time.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Load();
        }

        private async Task Load()
        {
            try
            {

                // The loading dialog is disposed when the using block ends, also when an exception
                // jumps to the catch.
                using (UserDialogs.Instance.Loading("يرجي الانتظار ..."))
                {
                    countries = await ds.GetCountries();
                    // On a null result the picker keeps whatever items it already had.
                    if (countries != null)
                    {
                        CountryPicker.ItemsSource = countries;
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception, such as a failed request, is shown as an alert with its message
                // instead of escaping the async void caller.
                await DisplayAlert("خطأ", ex.Message, "موافق");
            }

        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            try
            {

                // Each check returns after its alert, so only the first problem is reported per
                // tap.
                if (string.IsNullOrEmpty(TxtFirstName.Text) || string.IsNullOrEmpty(TxtSecondName.Text))
                {
                    await DisplayAlert("الاسم", "يرجي ادخال الاسم الأول والأخير", "موافق");
                    return;
                }


                if (string.IsNullOrEmpty(TxtEmail.Text))
                {
                    TxtEmail.Focus();
                    await DisplayAlert("الايميل", "يرجي ادخال الايميل الخاص بك", "موافق");
                    return;
                }
                if (string.IsNullOrEmpty(TxtMobile.Text))
                {
                    TxtMobile.Focus();
                    await DisplayAlert("الجوال", "يرجي ادخال رقم الجوال الخاص بك", "موافق");
                    return;
                }
                // Only an "@" is required here; for example, "a@" passes.
                if (!TxtEmail.Text.Contains("@"))
                {
                    TxtEmail.Focus();
                    await DisplayAlert("الايميل", "يرجي ادخال ايميل صحيح", "موافق");
                    return;
                }
                if (string.IsNullOrEmpty(TxtPassword.Text))
                {
                    TxtPassword.Focus();
                    await DisplayAlert("كلمة المرور", "يرجي ادخال كلمة المرور", "موافق");
                    return;
                }
                // The length is measured before ConvertNumbers rewrites the text below.
                if (TxtPassword.Text.Length < 8)
                {
                    TxtPassword.Focus();
                    await DisplayAlert("كلمة المرور", "يرجي ادخال كلمة المرور لا تقل عن 8 حروف وأرقام", "موافق");
                    return;
                }
                if (TxtPassword.Text != TxtPasswordConverm.Text)
                {
                    TxtPasswordConverm.Focus();
                    await DisplayAlert("كلمة المرور", "كلمة المرور غير متطابقة", "موافق");
                    return;
                }

                TxtPassword.Text = Tools.ConvertNumbers(TxtPassword.Text);
                TxtPasswordConverm.Text = Tools.ConvertNumbers(TxtPasswordConverm.Text);
                TxtEmail.Text = Tools.ConvertNumbers(TxtEmail.Text);
                // SelectedItem is null when nothing is picked or the list never loaded. The field
                // rewrites above have already happened by then.
                var country = CountryPicker.SelectedItem as Country;

                if (country == null)
                {
                    await DisplayAlert("الدولة", "من فضلك أختر الدولة", "موافق");
                    CountryPicker.Focus();
                    return;
                }

                using (UserDialogs.Instance.Loading("يرجي الانتظار .."))
                {

                    // The mobile number is formatted using the chosen country before it is sent.
                    var mobilereal = Tools.ConvertMobile(TxtMobile.Text, country);

                    var data = await ds.Register(country.ID, TxtEmail.Text, TxtPassword.Text, TxtFirstName.Text, TxtSecondName.Text, mobilereal);


                    // The returned ObjectData goes through Convert.ToInt32, and a non-numeric
                    // value throws into the catch below.
                    if (data.Status == RespondStatus.success)
                    {
                        await DisplayAlert("تم", "تمت عملية التسجيل بنجاح. تم ارسال كود التفعيل علي الايميل الخاص بك", "موافق");
                        await Navigation.PushAsync(new ActivePage(Convert.ToInt32(data.ObjectData), TxtEmail.Text, TxtPassword.Text, true));

                    }
                    else if (data.Code == 201)
                    {
                        // Codes 201 and 101 get their own messages; any other failure appends the
                        // server's Message.
                        await DisplayAlert("خطأ", "عفوا يرجي استخدام بريد الكتروني صحيح", "موافق");
                    }
                    else if (data.Code == 101)
                    {
                        await DisplayAlert("خطأ", "عفوا الايميل مسجل من قبل", "موافق");
                    }
                    else
                    {
                        await DisplayAlert("خطأ", "عفوا لم تتم عملية التسجيل " + Environment.NewLine + data.Message, "موافق");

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
