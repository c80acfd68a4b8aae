/*
 * Holds notes about a member. Notes extends Member with ids, type, details and integer dates, and
 * computes Date from the current mode. Notes_Details carries the same with a CustmDate and author
 * fields.
 */
using System;

namespace ParentsApp.Models
{
    public class Notes : Member
    {
        public long Member_ID { get; set; }
        public long NoteID { get; set; }
        public string NoteType { get; set; }
        public string NoteDetails { get; set; }

        public Int32 HijriDate { get; set; }
        public Int32 GDate { get; set; }
        public string Date
        {
            get
            {
                // This is an exact, case-sensitive "h" check. All other values pick GDate, and an
                // unset date is formatted from "0".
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

    public class Notes_Details
    {
        public long Member_ID { get; set; }
        public string NoteType { get; set; }
        public string NoteDetails { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
    }
}
