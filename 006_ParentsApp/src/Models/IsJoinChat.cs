/*
 * Tells whether a user, by GUID, has joined a given conversation.
 */
namespace ParentsApp.Models
{
    public class IsJoinChat
    {
        public string UserGUID { get; set; }
        public long ConversationID { get; set; }
        public bool IsJoin { get; set; }
    }
}
