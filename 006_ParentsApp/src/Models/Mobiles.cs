/*
 * One mobile number for a member. Member_ID is nullable, so a number can exist without a member.
 * Mobile starts as an empty string rather than null.
 */
namespace ParentsApp.Models
{
    public class Mobiles
    {
        public long ID { get; set; }
        public long? Member_ID { get; set; }
        public string Mobile { get; set; } = "";
        public string Description { get; set; }
        public bool IsSMS { get; set; }
        public string AddedBy { get; set; }
        public string CreatedOnUtc { get; set; }
        public string UpdatedOnUtc { get; set; }
    }
}
