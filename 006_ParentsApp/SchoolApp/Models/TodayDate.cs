using System;

namespace ParentsApp.Models
{
    /// <summary>
    /// Today's date as the server reports it, in both calendars.
    /// </summary>
    public class TodayDate
    {
        public DateTime LocalGregorian { get; set; }
        public DateTime LocalHijri { get; set; }
    }
}
