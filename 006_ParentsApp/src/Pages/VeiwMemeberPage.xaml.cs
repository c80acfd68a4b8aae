/*
 * Shows one member's details by binding the page to the passed member, and offers deletion and a
 * school-info view. Deleting runs from the toolbar action sheet through a confirmation dialog to
 * the data service; on success it raises DeleteMember and pops the page.
 */
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VeiwMemeberPage : ContentPage
    {
        Member member;
        public event EventHandler<Member> DeleteMember;

        DataService ds = new DataService();
        public VeiwMemeberPage(Member _member)
        {
            InitializeComponent();
            member = _member;
            BindingContext = member;         
        }

        async Task DeleteSon()
        {
            if (await DisplayAlert("تنبيه", "سيتم حذف المتابع \n هل أنت متاكد ؟", "نعم", "لا"))
            {
                using (Acr.UserDialogs.UserDialogs.Instance.Loading("يرجي الانتظار .."))
                {
                    var result = await ds.DeleteSon(member.ID);
                    if (result.Status == RespondStatus.success)
                    {
                        // Subscribers get the deleted member before the page leaves the navigation
                        // stack.
                        DeleteMember?.Invoke(this, member);
                        await Shell.Current.Navigation.PopAsync();
                    }
                    else
                    {
                        // Any status other than success ends here, and the page stays open.
                        await DisplayAlert("خطأ", "عفوا لم تتم العملية", "موافق");
                    }
                }
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Passes the member's UserID and Marhala_ID to the school-info page.
            await Shell.Current.Navigation.PushAsync(new SchoolInfoPage(member.UserID, member.Marhala_ID));
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            var DeleteList = new List<string>();
            // With an empty button list, the sheet offers only cancel and the destructive delete
            // choice, and returns the tapped label.
            var result = await DisplayActionSheet("العمليات", "إلغاء", "حذف", DeleteList.ToArray());
                // Only the delete label starts deletion; cancel or dismissal matches no case and
                // does nothing.
                switch (result)
            {
                case "حذف":
                    await DeleteSon();
                    break;
            }
            
        }
    }
}
