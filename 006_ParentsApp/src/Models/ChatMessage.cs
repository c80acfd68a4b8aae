/*
 * A single chat message within a conversation. Only MessageStatus raises PropertyChanged, so a
 * bound view refreshes when a message's status changes, while every other property is a plain
 * value. CreatedLocal re-derives its display text from CreatedOnUtc on every read.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ParentsApp.Models
{
    public class ChatMessage : INotifyPropertyChanged
    {
        string messagestatus;
        public long ID { get; set; }
        public long ConversationID { get; set; }
        public string UserType { get; set; }
        public string UserGUID { get; set; }
        public string Message { get; set; }
        public string MessageType { get; set; }
        public string MessageStatus {
            get {
                return messagestatus;
            }
            set
            {
                // Assigning the same status again raises nothing, which avoids redundant view
                // updates. The comparison is ordinal string equality.
                if (messagestatus != value)
                {
                    messagestatus = value;
                    OnPropertyChanged();
                }
            }
        }
        public string ReadOnUtc { get; set; }
        public string DeliveredOnUtc { get; set; }
        public string AddedFrom { get; set; }
        public bool Deleted { get; set; }
        public string CreatedOnUtc { get; set; }
        public string CreatedLocal {
            get
            {
                // A null or empty CreatedOnUtc is returned unchanged, so Tools.ConvertToLocalTime
                // is never called with an empty value.
                if (!string.IsNullOrEmpty(CreatedOnUtc))
                {
                    return Tools.ConvertToLocalTime(CreatedOnUtc, "yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    return CreatedOnUtc;
                }
            }
        }
        public string UpdatedOnUtc { get; set; }
        public string DeletedDateOnUtc { get; set; }
        public string DeletedBy { get; set; }

        public bool IsJoin { get; set; }
        public string FullName { get; set; }

        public string ChatWithUserGUID { get; set; }
        public string ChatWithUserType { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation. CallerMemberName fills in the
            // caller's property name, for example "MessageStatus".
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
