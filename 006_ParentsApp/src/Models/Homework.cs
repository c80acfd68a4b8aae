/*
 * Holds homework for a member. Homework extends Member with ids, a title, details and integer
 * dates, and derives Date from the current mode. Homework_Details carries the same with a
 * CustmDate and author fields.
 */
using System;

namespace ParentsApp.Models
{
    public class Homework: Member
	{
        public long Member_ID { get; set; }
        public long HomeworkID { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public Int32 HijriDate { get; set; }
        public Int32 GDate { get; set; }
        public string Date
        {
            get
            {
                // This is an exact, case-sensitive check. Any other DateType picks GDate, and an
                // unset int becomes "0" before formatting.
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

    public class Homework_Details
    {
        public long Member_ID { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
    }
}
