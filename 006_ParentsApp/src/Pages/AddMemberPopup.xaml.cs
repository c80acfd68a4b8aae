/*
 * Collects a member code and a relationship, checks them, decodes the code into a numeric ID and
 * hands both to the Saved subscriber before closing. The popup closes only after raising Saved.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using ParentsApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddMemberPopup : PopupPage
    {
        /// <summary>
        /// Carries the decoded member ID and the relationship text as entered.
        /// </summary>
        public event EventHandler<ParentsSons> Saved;
        public AddMemberPopup()
        {
            InitializeComponent();
        }

        async void BtnSave_Clicked(System.Object sender, System.EventArgs e)
        {
            // Checks run in order and each returns at its first failure, so an unconfirmed account
            // never reaches the field checks.
            if (!clsGeneral.currentUser.UserInfo.EmailStatus)
            {
                await DisplayAlert("تنبيه", "عفوا يرجي تفعيل الحساب أولا من شاشة حسابي", "موافق");
                return;
            }

            if (string.IsNullOrWhiteSpace(TxtMemberID.Text))
            {
                await DisplayAlert("خطأ", "يرجي ادخال الكود الخاص بمن تريد متابعته", "موافق");
                return;
            }

            if (string.IsNullOrWhiteSpace(TxtRelationship.Text))
            {
                await DisplayAlert("خطأ", "يرجي ادخال صالة القرابة بصاحب الكود", "موافق");
                return;
            }

            try
            {
                // A failure while decoding or converting falls into the catch, which shows one
                // error alert and leaves the popup open.
                var memID = Convert.ToInt64(Tools.Decode(TxtMemberID.Text.ToLower()));
                // With no subscriber, the popup stays open and nothing is returned.
                if (Saved != null)
                {
                    var retObj = new ParentsSons
                    {
                        Member_ID = memID,
                        Relationship = TxtRelationship.Text,
                    };
                    Saved(this, retObj);
                    await this.Navigation.PopPopupAsync();
                }
            }
            catch
            {
                await DisplayAlert("خطأ", "عفوا الكود خطأ", "موافق");
            }
        }
    }
}
