/*
 * One message to one recipient. It holds the sender and recipient GUIDs, the member and contact
 * details, the mobile, size, points, status and audit fields, plus MessageID linking it to a
 * batch. Computed properties rebuild display text on every read: a type label, a shortened
 * message, a status label, a local creation time and a Date chosen by clsGeneral.DateType.
 */
using System;
using System.Collections.Generic;

namespace ParentsApp.Models
{
    public class Messages_Details
    {
        public bool Selected { get; set; }
        public long ID { get; set; }
        public Int32 UserID { get; set; }
        public string SenderType { get; set; }
        public string FromGUID { get; set; }
        public string ToGUID { get; set; }
        public string MemberType { get; set; }
        public long Member_ID { get; set; }
        public Int64 MessageID { get; set; }
        public string Marhala_ID { get; set; }
        public Int32 CountryID { get; set; }
        public string MessageType { get; set; }
        public string MessageTypeName
        {
            get
            {
                // This uses the same exact, case-sensitive mapping as MainMessage.MessageTypeName.
                // Unknown codes are returned unchanged.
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
        public string MessageShort {
            get {
                // Remove(70) keeps the first 70 characters. A 100-character message becomes those
                // 70 characters plus the Arabic suffix, while a message of exactly 70 characters
                // is returned whole.
                if (Message.Length > 70)
                {
                    return Message.Remove(70) + "...المزيد";
                }
                else
                {
                    return Message;
                }
            }
        }
        public string ContactName { get; set; }
        public string Mobile { get; set; }
        public string MobileType { get; set; }
        public int MessageSize { get; set; }
        public int CharachterCount { get; set; }
        public int Points { get; set; }
        public Int32 Corn_ID { get; set; }
        public string MessageStatus { get; set; }
        public string MessageStatusName
        {
            get
            {
                // Six status codes map to fixed Arabic labels. The match is exact and
                // case-sensitive, so any other code, null included, is returned as it is. Adding a
                // new status means adding a branch here or it shows raw.
                if (MessageStatus == "waiting")
                {
                    return "بإنتظار الإرسال";
                }
                else if (MessageStatus == "sent")
                {
                    return "أُرسلت";
                }
                else if (MessageStatus == "sending")
                {
                    return "قيد الإرسال";
                }
                else if (MessageStatus == "delivered")
                {
                    return "أُستلمت";
                }
                else if (MessageStatus == "readed")
                {
                    return "مقروءة";
                }
                else if (MessageStatus == "notsent")
                {
                    return "لم تُرسل";
                }
                else
                {
                    return MessageStatus;
                }
            }
        }
        public string RefusedReason { get; set; }
        public string CallBackID { get; set; }
        public int BalanceLogID { get; set; }
        public string AddedFrom { get; set; }
        public int TempStatus { get; set; }
        public Int32 HijriDate { get; set; }
        public Int32 GDate { get; set; }
        public bool Deleted { get; set; }
        public string CreatedOnUtc { get; set; }
        public string ReadDateOnUtc { get; set; }
        public string CreatedLocal
        {
            get
            {
                // Empty or null stays unchanged. Any other value is converted with the "yyyy-MM-dd
                // HH:mm:ss" pattern.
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
        public string Date
        {
            get
            {
                // This is the same mode rule as the other models: an exact "h" gives HijriDate,
                // and everything else gives GDate.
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
        public string UpdatedOnUtc { get; set; }
        public string DeletedDateOnUtc { get; set; }
        public string DeletedBy { get; set; }
        public string AddedBy { get; set; }
        public int SubUserID { get; set; }
        public bool HasNewReplyBySchool { get; set; }
    }
}
