/*
 * Holds a member's late-arrival records. Late extends Member with enter and exit strings,
 * LateMinutes as an int, day type, periods, Alhasm and two integer dates, and computes Date from
 * the mode. Late_Details carries the same with a CustmDate, author, source and notes.
 */
using System;

namespace ParentsApp.Models
{
    public class Late : Member
    {
        public long LateID { get; set; }
        public long Member_ID { get; set; }
        public string EnterDate { get; set; }
        public string EnterTime { get; set; }
        public string ExitTime { get; set; }
        /// <summary>
        /// Unlike EnterDate and the time fields, this is an int, so a record with no value reads as
        /// 0.
        /// </summary>
        public int LateMinutes { get; set; }
        public string LateDayType { get; set; }
        public string Periods { get; set; }
        public decimal Alhasm { get; set; }
        public Int32 HijriDate { get; set; }
        public Int32 GDate { get; set; }
        public string Date
        {
            get
            {
                // Only the exact "h" selects HijriDate. Every other value, null included, selects
                // GDate.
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

    public class Late_Details
    {
        public long Member_ID { get; set; }
        public string EnterDate { get; set; }
        public string EnterTime { get; set; }
        public string ExitTime { get; set; }
        public string LateDayType { get; set; }
        public string Periods { get; set; }
        public decimal Alhasm { get; set; }
        public int LateMinutes { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string Notes { get; set; }
    }
}
