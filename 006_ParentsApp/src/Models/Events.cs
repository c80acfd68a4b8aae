/*
 * An event with a name, details, a location and invitees. Its start and end are kept both as
 * CustmDate objects and as separate date and time strings. The computed properties build display
 * text on each read: CreatedLocal and UpdatedLocal convert the stored UTC strings, and
 * StartDateTime and EndDateTime format the date that the date-type mode selects and then append
 * the time.
 */
using ParentsApp.Models;
using System;

namespace ParentsApp.Models
{
    public class Events
    {
        public Int32 ID { get; set; }
        public Int32 UserID { get; set; }
        public Int32 Marhala_ID { get; set; }
        public bool Published { get; set; }
        public Int32 VeiwCount { get; set; }
        public string EventName { get; set; }
        public string Details { get; set; }
        /// <summary>
        /// These CustmDate members sit alongside the Start and End date strings, and none of the
        /// computed properties below reads them.
        /// </summary>
        public CustmDate _StartDate { get; set; }
        public CustmDate _EndDate { get; set; }

        public string StartHijriDate { get; set; }
        public string StartGDate { get; set; }
        public string StartTime { get; set; }
        public string EndHijriDate { get; set; }
        public string EndGDate { get; set; }
        public string EndTime { get; set; }
        public string Location { get; set; }
        public string Invitees { get; set; }
        public string AddedFrom { get; set; }
        public string AddedBy { get; set; }
        public string CreatedOnUtc { get; set; }
        public string UpdatedOnUtc { get; set; }
        public bool Deleted { get; set; }
        public string DeletedDateOnUtc { get; set; }
        public string DeletedBy { get; set; }

        /// <summary>
        /// A null or empty CreatedOnUtc comes back as it is, and any other value goes through
        /// Tools.ConvertToLocalTime with the given pattern.
        /// </summary>
        public string CreatedLocal
        {
            get
            {
                if (!string.IsNullOrEmpty(CreatedOnUtc))
                {
                    return Tools.ConvertToLocalTime(CreatedOnUtc, "yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    return CreatedOnUtc;
                }
            }
        }
        public string StartDateTime
        {
            get
            {
                // The mode comes from POSApp.Helpers.Settings.DateType, not from
                // clsGeneral.DateType as in the other models. Only the exact "h" uses the
                // StartHijriDate string.
                if (POSApp.Helpers.Settings.DateType == "h")
                {
                    if (!string.IsNullOrEmpty(StartHijriDate))
                    {
                        // The formatted date and StartTime are joined by a single space character.
                        // A null StartTime therefore leaves a trailing space.
                        return Tools.ConvertToDateFormat(StartHijriDate) +' ' + StartTime;
                    }
                    else
                    {
                        // An empty or null date is returned unchanged, without its time, so an
                        // event with no start date shows nothing, or null, rather than just a
                        // time.
                        return StartHijriDate;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(StartGDate))
                    {
                        return Tools.ConvertToDateFormat(StartGDate) + ' ' + StartTime;
                    }
                    else
                    {
                        return StartGDate;
                    }
                }
            }
        }
        public string EndDateTime
        {
            get
            {
                // This follows the same rule as StartDateTime, using the End date and EndTime
                // fields and the same settings source for the mode.
                if (POSApp.Helpers.Settings.DateType == "h")
                {
                    if (!string.IsNullOrEmpty(EndHijriDate))
                    {
                        return Tools.ConvertToDateFormat(EndHijriDate) + ' ' + EndTime;
                    }
                    else
                    {
                        return EndHijriDate;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(EndGDate))
                    {
                        return Tools.ConvertToDateFormat(EndGDate) + ' ' + EndTime;
                    }
                    else
                    {
                        return EndGDate;
                    }
                }
            }
        }
        /// <summary>
        /// UpdatedOnUtc is handled in the same way as CreatedLocal: empty or null stays as it is,
        /// and any other value is converted with the "yyyy-MM-dd HH:mm:ss" pattern.
        /// </summary>
        public string UpdatedLocal
        {
            get
            {
                if (!string.IsNullOrEmpty(UpdatedOnUtc))
                {
                    return Tools.ConvertToLocalTime(UpdatedOnUtc, "yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    return UpdatedOnUtc;
                }
            }
        }
    }
}
