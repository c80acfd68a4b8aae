/*
 * Holds a member's behavior records. Behavior extends Member with ids, type, details, SchoolRole,
 * Alhasm and two integer dates, and computes a display Date from whichever date the current mode
 * selects. Behavior_Details carries the same facts with a CustmDate and adds author, source and
 * notes.
 */
using System;

namespace ParentsApp.Models
{
    public class Behavior: Member
    {
        public long BehaviorID { get; set; }
        public long Member_ID { get; set; }
        public string BehaviorType { get; set; }
        public string BehaviorDetails { get; set; }
        public string SchoolRole { get; set; }
        public decimal Alhasm { get; set; }
        public Int32 HijriDate { get; set; }
        public Int32 GDate { get; set; }
        public string Date
        {
            get
            {
                // Only the exact, case-sensitive "h" picks HijriDate. Anything else, null
                // included, picks GDate, and a zero date is passed on as the string "0".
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

    public class Behavior_Details
    {
        public long Member_ID { get; set; }
        public string BehaviorType { get; set; }
        public string BehaviorDetails { get; set; }
        public string SchoolRole { get; set; }
        public decimal Alhasm { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string Notes { get; set; }
    }
}
