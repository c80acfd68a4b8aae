/*
 * Plain data holders for a class, with its owner and audit strings, and for a class paired with a
 * section by id and name.
 */
using System;

namespace ParentsApp.Models
{
    public class Class
    {
        public Int32 ID { get; set; }
        public Int32 UserID { get; set; }
        public string MemberType { get; set; }
        public Int32 Marhala_ID { get; set; }
        public string Name { get; set; }
        public string Created { get; set; }
        public string Updated { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// Pairs a class id with a section id, keeping their names alongside for display.
    /// </summary>
    public class ClassSection
    {
        public Int32 ClassID { get; set; }
        public Int32 SectionID { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
    }
}
