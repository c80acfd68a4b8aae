using System.Collections.Generic;

namespace ParentsApp.Models
{
    /// <summary>
    /// The input for creating a member: identity and descriptive strings, plus lists of mobiles and
    /// class-section pairs, either of which may be left null.
    /// </summary>
    public class NewMember
    {
        public string National_ID { get; set; }
        public string AcademicNo { get; set; }
        public string Nationality { get; set; }
        public string Member_Name { get; set; }
        public string MemberType { get; set; }
        public string Gender { get; set; }
        public string Notes { get; set; }
        public List<Mobiles> Mobiles { get; set; }
        public List<ClassSection> ClassSection { get; set; }
    }
}
