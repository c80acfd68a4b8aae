/*
 * One entry in a recent-chats list: the latest message text, type and status, the two
 * participants' GUIDs and types, the conversation id and an attached Parent. Only NewMessageCount
 * raises PropertyChanged, so a bound list can update an unread badge in place.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ParentsApp.Models
{
    public class RecentChat : INotifyPropertyChanged
    {
        public string Message { get; set; }
        public string MessageType { get; set; }
        public string MessageStatus { get; set; }
        int newmessagecount;
        public int NewMessageCount { get { return newmessagecount; }
            set
            {
                // Setting the same count again raises nothing. Going from 3 to 0, for example,
                // notifies once.
                if (newmessagecount != value)
                {
                    newmessagecount = value;
                    OnPropertyChanged();
                }
            }
        }
        public string CreatedOnUtc { get; set; }
        public string CreatedLocal
        {
            get
            {
                if (!string.IsNullOrEmpty(CreatedOnUtc))
                {
                    // This uses a date-only pattern, unlike the other models' "yyyy-MM-dd
                    // HH:mm:ss", so the list shows no time of day. A null or empty value is
                    // returned unchanged.
                    return Tools.ConvertToLocalTime(CreatedOnUtc, "yyyy-MM-dd");
                }
                else
                {
                    return CreatedOnUtc;
                }
            }
        }
        public string ReadOnUtc { get; set; }
        public string FullName { get; set; }
        public string UserGUID { get; set; }
        public string UserGUID_UserType { get; set; }
        public string ChatWithGUID { get; set; }
        public string ChatWithGUID_UserType { get; set; }
        public Parent User { get; set; }
        public long ConversationID { get; set; }



        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The handler is copied into a local before the check, so a subscriber detaching at
            // that moment cannot cause a null call. CallerMemberName fills in "NewMessageCount".
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
