/*
 * Code-behind for a member list page: it loads members from DataService into a list view, shows an
 * empty-state label when there are none, and reloads the list after a member is added through a
 * popup, deleted from a context menu, or deleted from the detail page. Every change path ends in
 * GetMembers, which fetches, rebinds ItemsSource and switches the layout between list and empty
 * state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using ParentsApp.Models;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MembersPage : ContentPage
    {
        /// <summary>
        /// Replaced by a new instance on each successful fetch, so the list's ItemsSource is
        /// reassigned in GetMembers rather than relying on change notifications alone.
        /// </summary>
        ObservableCollection<Member> Members = new ObservableCollection<Member>();
        DataService ds = new DataService();
        public MembersPage()
        {
            InitializeComponent();
            ToolbarItem toolbar = new ToolbarItem();
            toolbar.Text = "إضافة";
            toolbar.Priority = 1;
            toolbar.Order = ToolbarItemOrder.Primary;
            toolbar.IconImageSource = new FontImageSource()
            {

                Color = (Color)Application.Current.Resources["Primary"],
                Glyph = "\uDB80\uDC14",

                Size = 30,
                FontFamily = "FontAwesome"

            };
            toolbar.Clicked += BtnAdd_Clicked;


            ToolbarItems.Add(toolbar);
            // The first load is started but not awaited, so the constructor returns before any
            // data arrives.
            GetMembers();
        }

        private async void BtnAdd_Clicked(object sender, EventArgs e)
        {
            AddMemberPopup addChildPopup = new AddMemberPopup();
            // Page_Saved runs when the popup raises Saved, and it reloads the list after the add.
            addChildPopup.Saved += Page_Saved;

            await Navigation.PushPopupAsync(addChildPopup);
        }

        private async void Page_Saved(object sender, ParentsApp.Models.ParentsSons e)
        {

            try
            {
                // A null payload does nothing, so no request is sent and the list is not reloaded.
                if (e != null)
                {

                    using (UserDialogs.Instance.Loading("يرجي الانتظار ...", null, null, true))
                    {

                        // AddMember takes a list, so the single new member is wrapped in a
                        // one-item list.
                        List<ParentsSons> childs = new List<ParentsSons>();
                        childs.Add(e);

                        Response response = await ds.AddMember(childs);

                        if (response.Status == RespondStatus.success)
                        {
                            await GetMembers();
                        }
                        else
                        {
                            await DisplayAlert("خطأ", "عفوا لم تتم الإضافة", "موافق");

                        }
                    }
                }
            }
            catch (Exception x)
            {
                await DisplayAlert("خطأ", x.Message, "موافق");
            }
        }

        private async Task GetMembers()
        {

            // Clearing first means a failed fetch leaves the list empty, which then shows the
            // empty-state label.
            Members.Clear();
            Response response = await ds.GetMembers();
            if (response.Status == RespondStatus.success)
            {
                Members = JsonConvert.DeserializeObject<ObservableCollection<Member>>(Convert.ToString(response.ObjectData));


            }

            MemebersList.ItemsSource = Members;
            // Stops the pull-to-refresh spinner after both manual refreshes and programmatic
            // reloads.
            MemebersList.IsRefreshing = false;

            // With zero members, the label replaces the list and the stack is centred; otherwise
            // the list fills the page.
            if (Members.Count == 0)
            {
                LblNotData.IsVisible = true;
                MemebersList.IsVisible = false;
                MainStack.VerticalOptions = LayoutOptions.Center;
                MainStack.HorizontalOptions = LayoutOptions.Center;
            }
            else
            {
                LblNotData.IsVisible = false;
                MemebersList.IsVisible = true;
                MainStack.VerticalOptions = LayoutOptions.FillAndExpand;
                MainStack.HorizontalOptions = LayoutOptions.FillAndExpand;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

        }
        private async void MemebersList_Refreshing(object sender, EventArgs e)
        {
            await GetMembers();
        }

        private async void MemebersList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Member member = e.Item as Member;
            if (member != null)
            {
                VeiwMemeberPage veiwMemeberPage = new VeiwMemeberPage(member);
                // Subscribing here lets a deletion on the detail page reload this list.
                veiwMemeberPage.DeleteMember += Page_DeleteMember;
                await Shell.Current.Navigation.PushAsync(veiwMemeberPage);
            }
        }

        private async void Page_DeleteMember(object sender, Member e)
        {
            await GetMembers();
        }
        private async Task DeleteSon(Member member)
        {
            bool res = await DisplayAlert("حذف", $"سيتم حذف {member.Member_Name} \n هل أنت متاكد ؟", "نعم", "لا");

            // Only an explicit yes in the confirmation proceeds; declining leaves the list
            // unchanged.
            if (res)
            {
                using (UserDialogs.Instance.Loading("يرجي الانتظار ..", null, null, true))
                {
                    Response response = await ds.DeleteSon(member.ID);

                    if (response.Status == RespondStatus.success)
                    {
                        await GetMembers();
                    }
                    else
                    {
                        await DisplayAlert("خطأ", "عفوا لم تتم العملية", "موافق");

                    }
                }
            }
        }
        private async void MenuItemDelete_Clicked(object sender, EventArgs e)
        {
            try
            {
                MenuItem item = (MenuItem)sender;
                // The context-menu item carries its row's Member in CommandParameter; any other
                // value skips the delete.
                Member member = item.CommandParameter as Member;
                if (member != null)
                {
                    await DeleteSon(member);
                }
            }
            catch (Exception)
            {
               
            }
        }
    }
}
