using System;

namespace ParentsApp.Models
{
    /// <summary>
    /// A decimal degree tied to one MukhalafatID for a user and Marhala_ID.
    /// </summary>
    public class Mukhalafat_Degrees
	{
        public Int32 DegreeID { get; set; }
        public Int32 UserID { get; set; }
        public string Marhala_ID { get; set; }
        public decimal Degree { get; set; }
        public Int32 MukhalafatID { get; set; }
    }
}
