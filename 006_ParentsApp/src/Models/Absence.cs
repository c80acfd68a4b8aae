/*
 * Holds a member's absence records. Absence extends Member with ids, day type, periods, Alhasm and
 * two integer dates, and derives a display Date from one of those dates. Absence_Details carries
 * the same facts with a CustmDate instead of integers, plus who added the record, where from and
 * notes.
 */
using System;

namespace ParentsApp.Models
{
    public class Absence: Member
    {
        public long AbsenceID { get; set; }
        public long Member_ID { get; set; }
        public string Absence_Day_Type { get; set; }
        public string Periods { get; set; }
        public string AbsenceDetails { get; set; }
        public decimal Alhasm { get; set; }
        public Int32 HijriDate { get; set; }
        public Int32 GDate { get; set; }
        public string Date
        {
            get
            {
                // The match is exact and case-sensitive, so "H", null or any other value shows
                // GDate. Either int is turned into its decimal digits before formatting, so an
                // unset date passes "0".
                if (clsGeneral.DateType == "h")
                {
                    return Tools.ConvertToDateFormat(HijriDate.ToString());
                }
                else
                {
                    return Tools.ConvertToDateFormat(GDate.ToString());
                }
            }
        }

    }

    public class Absence_Details
    {
        public long Member_ID { get; set; }
        public string Absence_Day_Type { get; set; }
        public string Periods { get; set; }
        public string AbsenceDetails { get; set; }
        public decimal Alhasm { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string Notes { get; set; }
    }
}
