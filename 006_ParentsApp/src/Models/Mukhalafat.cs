/*
 * A rule, described by Mukhalafat, with its type, school type, level, active flag and an attached
 * Mukhalafat_Degrees value.
 */
using System;

namespace ParentsApp.Models
{
    public class Mukhalafat
	{
        public Int32 MukhalafatID { get; set; }
        public string MukhalafatName { get; set; }
        public MukhalafatType MukhalafatType { get; set; }
        public string SchoolType { get; set; }
        public Int32 MukhalafatLevel { get; set; }
        public bool Active { get; set; }

        public Mukhalafat_Degrees Degree { get; set; }
    }
}
