/*
 * A sent message campaign: its type, sender, text, counts of mobiles that were sent to or missed,
 * integer dates and audit strings. Three read-only properties build display text on each read: an
 * Arabic type label, a local creation time, and a Date chosen by clsGeneral.DateType.
 */
using System;

namespace ParentsApp.Models
{
    public class MainMessage
    {
        public bool Selected { get; set; }
        public long ID { get; set; }
        public Int32 UserID { get; set; }
        public string Marhala_ID { get; set; }
        public string MessageType { get; set; }
        public string MessageTypeName {
            get
            {
                // The codes "sms", "notification" and "whatsapp" map to fixed Arabic labels.
                // Matching is exact and case-sensitive, so "SMS" or any unknown code falls through
                // and is returned as it is, null included.
                if (this.MessageType == "sms")
                {
                    return "رسالة نصية SMS";
                }
                else if (this.MessageType == "notification")
                {
                    return "إشعار";
                }
                else if (this.MessageType == "whatsapp")
                {
                    return "واتساب";
                }
                else
                {
                    return this.MessageType;
                }
            }
        }
        public string SenderName { get; set; }
        public string Message { get; set; }
        public Int32 MobileCount { get; set; }
        public Int32 SentCount { get; set; }
        public Int32 NotsentCount { get; set; }
        public string SentFrom { get; set; }
        public Int32 HijriDate { get; set; }
        public Int32 GDate { get; set; }
        public bool Deleted { get; set; }
        public string CreatedOnUtc { get; set; }
        /// <summary>
        /// A null or empty CreatedOnUtc is passed back unchanged. Otherwise it goes through
        /// Tools.ConvertToLocalTime with the full date-time pattern.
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
        public string UpdatedOnUtc { get; set; }
        public string DeletedDateOnUtc { get; set; }
        public string DeletedBy { get; set; }
        public string Date
        {
            get
            {
                // Only the exact "h" selects HijriDate. Any other value selects GDate, and either
                // int is formatted from its digit string.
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
        public string AddedBy { get; set; }
        public Int32 SubUserID { get; set; }
        public string MemberType { get; set; }
    }
}
