using System;

namespace ParentsApp.Models
{
    /// <summary>
    /// Links a parent to one member, with the relationship and audit strings.
    /// </summary>
    public class ParentsSons
    {
        public Int32 ParentID { get; set; }
        public Int64 Member_ID { get; set; }
        public string Relationship { get; set; }
        public string CreatedOnUtc { get; set; }
        public string UpdatedOnUtc { get; set; }
    }
}
