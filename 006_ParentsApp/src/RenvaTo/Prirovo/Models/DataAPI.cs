/*
 * Declares request objects made only of public auto-properties, with no constructors, checks or
 * methods, so each property holds exactly what a caller assigns. All but GetTodayDateRequestModel
 * begin with a LoginInfo, so the caller identity from LoginInfo has to be attached to every
 * request object separately. A caller creates an instance, sets the fields its operation needs and
 * passes it on. Properties left unset keep their defaults: strings, lists, arrays and nested
 * models stay null and numeric fields stay 0. The three initialized properties of
 * AddUpdateFingerPrintTempleteRequestModel are the exception.
 */
using System;
using System.Collections.Generic;
using ParentsApp.Models;
using Xamarin.Essentials;

namespace RenvaTo.Prirovo.Models
{
    public class AddNewsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Models.NewsModel News { get; set; }
    }

    /// <summary>
    /// Carries nothing but LoginInfo, like the other classes here that declare only that property,
    /// so anything such a request selects can depend only on the LoginInfo contents.
    /// </summary>
    public class GetChatContactsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class GetChatMessagesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// ConversationID and ID are separate long fields and Top is an int; any of them left unset
        /// is sent as 0.
        /// </summary>
        public long ConversationID { get; set; }
        public long ID { get; set; }
        public int Top { get; set; }
    }

    public class GetConversationIDRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// UserGUID is independent of LoginInfo.UserGuid; the two names differ only in letter case,
        /// and setting one leaves the other unchanged.
        /// </summary>
        public string UserGUID { get; set; }
    }

    public class GetRecentChatRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public  class DeleteSonRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// Member_ID is a long here and in SetFP_InfoRequestModel, but a string in the Get filter
        /// models below, so the same member number 42 is assigned as 42 here and as "42" there.
        /// </summary>
        public long Member_ID { get; set; }
    }

    public class SaveMessageRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Models.ChatMessage Message { get; set; }
    }

    public class CreateConversationRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Models.Conversation Conversation { get; set; }
        /// <summary>
        /// Users is not created by the class; a caller must assign a list before adding
        /// ConversationUser entries, or calling Add on the null list throws NullReferenceException.
        /// </summary>
        public List<ConversationUser> Users { get; set; }
    }

    public class GetParentSchoolsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class UpdateReplyStatusStatusRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// IDS is a list of long identifiers while Messages_DetailsID is a single long, so one
        /// request pairs many IDs with one detail identifier.
        /// </summary>
        public List<long> IDS { get; set; }
        public long Messages_DetailsID { get; set; }

    }
    public class AddReplyRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Models.Replies Reply { get; set; }
    }

    public class GetMessageRepliesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public long ID { get; set; }
        public int UserID { get; set; }
    }

    public class UpdateMessageDetailsStatusRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// Same list-plus-one-value shape: every ID in IDS travels with the single MessageStatus
        /// string.
        /// </summary>
        public List<long> IDS { get; set; }
        public string MessageStatus { get; set; }
    }

    public class GetMessagesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// Range properties are named FromDate/ToDate here and in ParentGetDataRequestModel,
        /// From/To in GetMainMessageRequestModel and DateFrom/DateTo in most Get models, so code
        /// filling them must use the name each class declares.
        /// </summary>
        public CustmDate FromDate { get; set; }
        public CustmDate ToDate { get; set; }
        public string MessageType { get; set; }
        /// <summary>
        /// LastID is a string, unlike the long LastMessageID of ParentDashboardRequestModel, so a
        /// numeric ID has to be converted, for example 15 to "15".
        /// </summary>
        public string LastID { get; set; }
    }

    public class UpdateViewRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public int ID { get; set; }
        public int UserID { get; set; }
    }


    public class ParentGetDataRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public CustmDate FromDate { get; set; }
        public CustmDate ToDate { get; set; }
        /// <summary>
        /// Absence_Day_Type, LateDayType and BehaviorType repeat the filter names of the
        /// GetAbsence, GetLate and GetBehavior models, and NoteType matches
        /// UpdateNotesRequestModel; this class holds all four at once together with MessageType and
        /// LastID.
        /// </summary>
        public string Absence_Day_Type { get; set; }
        public string LateDayType { get; set; }
        public string BehaviorType { get; set; }
        public string NoteType { get; set; }
        public string LastID { get; set; }
        public string MessageType { get; set; }
    }

    public class ParentDashboardRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public CustmDate Date { get; set; }
        /// <summary>
        /// LastNewsID and LastEventID are ints like Settings.LastNewsID and Settings.LastEventID,
        /// so those values copy directly. LastMessageID is a long while Settings.LastMessageID is a
        /// string that defaults to "0", so it has to be parsed, for example "0" becomes 0L.
        /// </summary>
        public int LastNewsID { get; set; }
        public int LastEventID { get; set; }
        public long LastMessageID { get; set; }
    }

    public class ParentAddMemberRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<ParentsSons> ParentsSons { get; set; }
    }

    public class UpdateMessageStatusRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// All three fields are strings, so the details message ID is passed as text even though
        /// the delete and update models use long lists for IDs.
        /// </summary>
        public string DelailsMessageID { get; set; }
        public string Status { get; set; }
        public string RefusedReason { get; set; }

    }

    public class DeleteMainMessagesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// Despite its singular name, ID holds a list, so one request can name any number of main
        /// messages, including none.
        /// </summary>
        public List<long> ID { get; set; }
    }

    public class GetMessageDetailsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string MainMessageID { get; set; }
        /// <summary>
        /// SubUserID here is separate from LoginInfo.SubUserID, as it also is in
        /// GetMainMessageRequestModel and GetFileManagerRequestModel; both values exist on the
        /// object, and setting one does not change the other.
        /// </summary>
        public int SubUserID { get; set; }
        public string MessageType { get; set; }
        public string MemberType { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string Member_ID { get; set; }
        public CustmDate DateFrom { get; set; }
        public CustmDate DateTo { get; set; }
    }

    public class GetMainMessageRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string MessageType { get; set; }
        public string MemberType { get; set; }
        public CustmDate From { get; set; }
        public CustmDate To { get; set; }
        public int SubUserID { get; set; }
    }

    public class SendMessageRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// One MainMessage goes with a list of Messages_Details, so a single request describes one
        /// message and any number of detail entries; the list is null until assigned.
        /// </summary>
        public MainMessage Message { get; set; }
        public List<Messages_Details> Messages_Details { get; set; }
    }

    public class AddTemplateRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Models.Templates_Messages Message { get; set; }
    }



    public class DeleteSenderNameRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public int ID { get; set; }
    }


    public class GetFileManagerRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// ReferenceType is free text rather than a typed value, so nothing here restricts which
        /// strings are accepted.
        /// </summary>
        public string ReferenceType { get; set; }
        public int SubUserID { get; set; }

    }

    public class GetSenderNamesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }


    public class DeleteTemplatesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public int TemplateID { get; set; }
    }

    public class GetTemplatesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class DashboardRequestModel
    {
        public LoginInfo LoginInfo { get; set; }

        /// <summary>
        /// TodayDate is a CustmDate, and ClassID and SectionID are strings, matching the string
        /// class and section filters in the Get models below.
        /// </summary>
        public CustmDate TodayDate { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
    }

    public class GetTimeTableRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string MemberType { get; set; }
    }

    public class GetUsersTempleteForFPRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string IDType { get; set; }
        public string MemberType { get; set; }
    }

    public class DeleteFingerPrintTempleteRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string FingersTemplateID { get; set; }
    }


    public class SetFP_InfoRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// Member_ID is a long, Password and Privilege are strings, and all three are set
        /// independently of the values inside LoginInfo.
        /// </summary>
        public long Member_ID { get; set; }
        public string Password { get; set; }
        public string Privilege { get; set; }
    }

    public class GetMemeberFPTempletsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string Enroll_ID { get; set; }
    }

    public class AddUpdateFingerPrintTempleteRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string MemberType { get; set; }
        public string Enroll_ID { get; set; }
        public string Member_ID { get; set; }
        public int FingerID { get; set; }
        public string FingerName { get; set; }
        public string Template { get; set; }
        /// <summary>
        /// These are the only initializers in this file. FingersTemplateID starts at 0, which is
        /// the int default anyway. TmpLen and Flag start as empty strings, so unlike the other
        /// string fields here they are not null when left unset.
        /// </summary>
        public int FingersTemplateID { get; set; } = 0;
        public string TmpLen { get; set; } = "";
        public string Flag { get; set; } = "";
    }

    public class GetNotesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// The Get filter models share one layout: a kind filter, then MemberType, ClassID,
        /// SectionID and Member_ID as strings, and a DateFrom/DateTo range; the kind filter here is
        /// NotesType.
        /// </summary>
        public string NotesType { get; set; }
        public string MemberType { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string Member_ID { get; set; }
        public CustmDate DateFrom { get; set; }
        public CustmDate DateTo { get; set; }
    }
    public class GetAttendanceRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string Type { get; set; }
        public string MemberType { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        /// <summary>
        /// Attendance takes a single Date rather than a range and has no Member_ID filter.
        /// </summary>
        public CustmDate Date { get; set; }
    }

    public class GetHomeworkRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string MemberType { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string Member_ID { get; set; }
        public CustmDate DateFrom { get; set; }
        public CustmDate DateTo { get; set; }
    }

    public class DeleteNotesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// The delete models for notes, homework, behavior, late and absence take lists of long
        /// IDs, so removing one record still means sending a one-item list.
        /// </summary>
        public List<long> NotesID { get; set; }
    }

    public class DeleteHomeworkRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> HomeworkID { get; set; }
    }

    public class UpdateHomeworkRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// Each update model in this group pairs a list of IDs with one set of field values, so
        /// every listed ID is sent with the same Title, Details, Date and notes.
        /// </summary>
        public List<long> HomeworkID { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string Notes { get; set; }
    }

    public class UpdateNotesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> NotesID { get; set; }
        public string NoteType { get; set; }
        public string NoteDetails { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string Notes { get; set; }
    }

    public class DeleteBehaviorRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> BehaviorID { get; set; }
    }

    public class UpdateBehaviorRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> BehaviorID { get; set; }
        public string BehaviorType { get; set; }
        public string BehaviorDetails { get; set; }
        public string SchoolRole { get; set; }
        /// <summary>
        /// Alhasm is a decimal, so a value such as 0.5 is held exactly rather than as binary
        /// floating point.
        /// </summary>
        public decimal Alhasm { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string Notes { get; set; }
    }

    public class GetBehaviorRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string BehaviorType { get; set; }
        public string MemberType { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string Member_ID { get; set; }
        public CustmDate DateFrom { get; set; }
        public CustmDate DateTo { get; set; }
    }

    public class DeleteLateRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> LateID { get; set; }
    }

    public class UpdateLateRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> LateID { get; set; }
        /// <summary>
        /// EnterDate, EnterTime and ExitTime are strings while Date is a CustmDate and LateMinutes
        /// an int; nothing in the class derives LateMinutes from the times, so callers set it
        /// themselves.
        /// </summary>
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

    public class GetLateRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string LateDayType { get; set; }
        public string MemberType { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string Member_ID { get; set; }
        public CustmDate DateFrom { get; set; }
        public CustmDate DateTo { get; set; }
    }

    public class DeleteAbsenceRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> AbsenceID { get; set; }
    }

    public class UpdateAbsenceRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> AbsenceID { get; set; }
        public string Absence_Day_Type { get; set; }
        /// <summary>
        /// Periods is a string and Alhasm a decimal, the same types as in UpdateLateRequestModel,
        /// so values can be copied between the two unchanged.
        /// </summary>
        public string Periods { get; set; }
        public string AbsenceDetails { get; set; }
        public decimal Alhasm { get; set; }
        public CustmDate Date { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string Notes { get; set; }
    }

    public class GetAbsenceRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string Absence_Day_Type { get; set; }
        public string MemberType { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string Member_ID { get; set; }
        public CustmDate DateFrom { get; set; }
        public CustmDate DateTo { get; set; }
    }

    public class DeleteOrderRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// The single-record delete models for orders, events, news, templates, sender names and
        /// sub-users all take int IDs, unlike the long ID lists above.
        /// </summary>
        public int OrderID { get; set; }
    }

    public class GetOrdersRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class GetLastOderAddressRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }
    public class SubscriptionInfoRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class CheckAndAcceptPaymentRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// UserID, invoice_id and OrderID are separate ints, each 0 until set.
        /// </summary>
        public int UserID { get; set; }
        public int invoice_id { get; set; }
        public int OrderID { get; set; }
    }

    public class UpdateEventsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// UpdateEventsRequestModel and AddEventsRequestModel have identical properties, so only
        /// the class chosen distinguishes an update from an add.
        /// </summary>
        public ParentsApp.Models.Events Events { get; set; }
    }

    public class AddEventsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Models.Events Events { get; set; }
    }

    public class GetEventsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class DeleteEventsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public int EventID { get; set; }
    }

    public class GetFileDataRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// GetFileData and DeleteFile requests each carry one Attachments object, while
        /// UploadFileRequestModel carries a list of them.
        /// </summary>
        public ParentsApp.Models.Attachments Attachment { get; set; }
    }

    public class UpdateNewsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Models.NewsModel News { get; set; }
    }

    public class DeleteFileRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Models.Attachments Attachment { get; set; }
    }

    public class DeleteNewsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public int NewsID { get; set; }
    }

    public class GetNewsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class UploadFileRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<ParentsApp.Models.Attachments> Attachments { get; set; }
    }

    public class DeleteSubUserRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public int SubUserID { get; set; }
    }

    public class GetSubUsersRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class GetPermissionsRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
    }

    public class UpdateCommonMemberRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// MemberID is a list of longs, so the same Nationality, Status, Gender and Notes values go
        /// with each listed member.
        /// </summary>
        public List<long> MemberID { get; set; }
        public string Nationality { get; set; }
        public string Status { get; set; }
        public string Gender { get; set; }
        public string Notes { get; set; }
    }

    public class AddHomeworkRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<Homework_Details> Homework_Details { get; set; }
        /// <summary>
        /// Marhala_ID is a string in the Add detail models but an int in LoginInfo, so copying
        /// LoginInfo.Marhala_ID across means converting it, for example 3 to "3".
        /// </summary>
        public string Marhala_ID { get; set; }
        public string MemberType { get; set; }
    }

    public class AddNotesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<ParentsApp.Models.Notes_Details> Notes_Details { get; set; }
        public string Marhala_ID { get; set; }
        public string MemberType { get; set; }
    }
    public class AddBehaviorRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<Behavior_Details> Behavior_Details { get; set; }
        public string Marhala_ID { get; set; }
        public string MemberType { get; set; }
    }
    public class AddLateRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<Late_Details> Late_Details { get; set; }
        public string Marhala_ID { get; set; }
        public string MemberType { get; set; }
    }



    public class GetMemberDayMowzbaRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string MemberType { get; set; }
        public CustmDate Date { get; set; }
        public MukhalafatType MukhalafatType { get; set; }
    }

    public class AddAbsenceRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<Absence_Details> Absence_Details { get; set; }
        public string Marhala_ID { get; set; }
        public string MemberType { get; set; }
    }

    public class GetMukhalafatRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string SchoolType { get; set; }
        public MukhalafatType MukhalafatType { get; set; }
    }
    public class UpdateMukhalafatDegreesRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<Mukhalafat> Degrees { get; set; }
    }
    public class GetTodayDateRequestModel
    {
        /// <summary>
        /// Key here is a standalone string that is not read from LoginInfo.Key, so a caller must
        /// copy it in explicitly.
        /// </summary>
        public string Key { get; set; }
    }

    public class UpdateMemberRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Member Member { get; set; }
    }

    public class MoveMembersRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// MemberID is a list of strings here but a list of longs in DeleteMemberRequestModel and
        /// UpdateCommonMemberRequestModel, so ID 42 is added as "42" here and as 42 there.
        /// </summary>
        public List<string> MemberID { get; set; }
        public List<ClassSection> ClassSections { get; set; }
        public string MoveType { get; set; }
    }

    public class UpdateMobileIsSMSRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public string MemberID { get; set; }
        public string MobileID { get; set; }
        /// <summary>
        /// IsSMS is a bool that stays false unless set, and MemberID and MobileID are single
        /// strings, so each request names one member and one mobile entry.
        /// </summary>
        public bool IsSMS { get; set; }
    }

    public class AddMemberBulkRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<NewMember> NewMembers { get; set; }
        public string MemberType { get; set; }
    }

    public class UpdateClassSectionRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// Class and section operations choose between the two through the Type property of type
        /// ClassSectionType rather than through separate classes.
        /// </summary>
        public ClassSectionType Type { get; set; }
        public ParentsApp.Models.Class Data { get; set; }
    }

    public class AddNewMemberRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ParentsApp.Member NewMember { get; set; }
    }

    public class DeleteMemberRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public List<long> MemberID { get; set; }
    }

    public class AddClassSectionRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public ClassSectionType Type { get; set; }
        public string Name { get; set; }
        public string MemberType { get; set; }
    }

    public class DeleteClassSectionRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// ID is an int array here and in GetClassSectionRequestModel, unlike the List&lt;long&gt;
        /// IDs of the member and record models, and an array keeps a fixed length once created.
        /// </summary>
        public int[] ID { get; set; }
        public ClassSectionType Type { get; set; }
    }

    public class GetClassSectionRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        public int[] ID { get; set; }
        /// <summary>
        /// MemberType is an int here but a string in AddClassSectionRequestModel and the other
        /// models, so the same member type has to be given as a number here.
        /// </summary>
        public int MemberType { get; set; }
        public ClassSectionType Type { get; set; }
    }

    public class UserChangePasswordinfoRequestModel
    {
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// The new and old passwords travel in this request in addition to LoginInfo.UserPassword,
        /// and the class does not compare them.
        /// </summary>
        public string NewPassword { get; set; }
        public string OldPassword { get; set; }
    }
}
