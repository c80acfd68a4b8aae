/*
 * A chat conversation, either one-to-one or a group according to IsGroup, with creation, update
 * and soft-delete audit strings.
 */
namespace ParentsApp.Models
{
    public class Conversation
    {

        public long ID { get; set; }
        public string Name { get; set; }
        public bool IsGroup { get; set; }
        public string AddedFrom { get; set; }
        public string AddedBy { get; set; }
        public bool Deleted { get; set; }
        public string CreatedOnUtc { get; set; }
        public string UpdatedOnUtc { get; set; }
        public string DeletedDateOnUtc { get; set; }
        public string DeletedBy { get; set; }
    }
}
