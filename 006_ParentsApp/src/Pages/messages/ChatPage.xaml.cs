using Newtonsoft.Json;
using ParentsApp.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ParentsApp.Pages.messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatPage : ContentPage
    {
        ObservableCollection<ChatMessage> Messages = new ObservableCollection<ChatMessage>();
        DataService ds = new DataService();
        long ConversationID;
        string ChatWithGUID;
        string ChatWithUserType;

        /// <summary>
        /// Opens the chat with a contact, or with the other side of a recent chat when no contact
        /// is given.
        /// </summary>
        public ChatPage(RecentChat recentChat, ChatContact contact)
        {
            InitializeComponent();
            if (contact != null)
            {
                Title = contact.FullName;
                ChatWithGUID = contact.UserGUID.ToString();
                ChatWithUserType = contact.UserType;
            }
            else
            {
                Title = recentChat.FullName;
                ChatWithGUID = recentChat.ChatWithGUID;
                ChatWithUserType = recentChat.ChatWithGUID_UserType;
                ConversationID = recentChat.ConversationID;
            }
            MessagesList.ItemsSource = Messages;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                if (ConversationID == 0)
                {
                    Response res = await ds.GetConversationID(ChatWithGUID);
                    if (res.Status == RespondStatus.success)
                        ConversationID = Convert.ToInt64(res.ObjectData);
                }
                if (ConversationID > 0)
                {
                    Response res = await ds.GetChatMessages(ConversationID, 0, 50);
                    if (res.Status == RespondStatus.success)
                    {
                        Messages = JsonConvert.DeserializeObject<ObservableCollection<ChatMessage>>(Convert.ToString(res.ObjectData));
                        MessagesList.ItemsSource = Messages;
                    }
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("خطأ", ex.Message, "موافق");
            }
        }

        /// <summary>
        /// The first message to a contact with no conversation yet creates one for the two users.
        /// </summary>
        private async Task CreateConversation()
        {
            var users = new List<ConversationUser>
            {
                new ConversationUser { UserGUID = clsGeneral.currentUser.UserInfo.GUID.ToString(), UserType = "parent" },
                new ConversationUser { UserGUID = ChatWithGUID, UserType = ChatWithUserType }
            };
            Response res = await ds.CreateConversation(new Conversation { IsGroup = false }, users);
            if (res.Status == RespondStatus.success)
                ConversationID = Convert.ToInt64(res.ObjectData);
        }

        private async void BtnSend_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(TxtMessage.Text)) return;
            try
            {
                if (ConversationID == 0)
                    await CreateConversation();
                var message = new ChatMessage
                {
                    ConversationID = ConversationID,
                    UserGUID = clsGeneral.currentUser.UserInfo.GUID.ToString(),
                    UserType = "parent",
                    Message = TxtMessage.Text,
                    MessageType = "text",
                    ChatWithUserGUID = ChatWithGUID,
                    ChatWithUserType = ChatWithUserType
                };
                Response res = await ds.SaveMessage(message);
                if (res.Status == RespondStatus.success)
                {
                    Messages.Add(message);
                    TxtMessage.Text = "";
                }
                else
                {
                    await DisplayAlert("خطأ", "عفوا لم تتم العملية " + Environment.NewLine + res.Message, "موافق");
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("خطأ", ex.Message, "موافق");
            }
        }
    }
}
