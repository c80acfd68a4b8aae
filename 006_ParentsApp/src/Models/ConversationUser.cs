/*
 * Links one user, by UserGUID and UserType, to a conversation by ConversationID.
 */
namespace ParentsApp.Models
{
    public class ConversationUser
    {
        public long ID { get; set; }
        public long ConversationID { get; set; }
        public string UserGUID { get; set; }
        public string UserType { get; set; }
        public string AddedFrom { get; set; }
        public string AddedBy { get; set; }
        public string CreatedOnUtc { get; set; }
    }
}
