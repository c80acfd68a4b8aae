/*
 * Data classes for members, schools and app version info, with read-only properties that derive
 * display text from stored fields. Member uses Tools.Encode for its code and
 * Tools.ConvertToLocalTime for its local timestamps. Version is filled from the update XML by
 * Tools.GetVersion.
 */
using System;
using System.Collections.Generic;
using ParentsApp.Models;

namespace ParentsApp
{
    public class Member
    {
        /// <summary>
        /// True only when ParentID is positive; 0 or a negative value gives false.
        /// </summary>
        public bool HasNorlalix
        {
            get
            {
                if (ParentID > 0) return true;
                else return false;
            }
        }

        /// <summary>
        /// An uppercase base-36 form of ID: ID 100 gives "2S". Tools.Decode lowercases its input,
        /// so the code converts back to 100. An ID of 0 or below gives "".
        /// </summary>
        public string MemberCode => ID > 0 ? Tools.Encode(ID).ToUpper() : "";

        public bool Selected { get; set; }
        public long ID { get; set; }
        public string Member_Name { get; set; } = "";
        public int UserID { get; set; }
        public int Marhala_ID { get; set; }
        public int FingerCount { get; set; }
        public string Status { get; set; }
        public string MemberType { get; set; }
        public string GenderName
        {
            get
            {
                // Matches the exact lowercase codes "mal" and "femal" to the Arabic labels for
                // male and female; any other value, including different casing, gives "".
                if (Gender == "mal") return  "ذكر";
                else if (Gender == "femal") return "انثى";
                else return "";
            }
        }
        public string Gender { get; set; } = "";
        public string National_ID { get; set; } = "";
        public string Nationality { get; set; } = "";
        public string AcademicNo { get; set; } = "";
        public string Notes { get; set; } = "";
        /// <summary>
        /// Arabic label for deleted when Deleted is set, otherwise the label for active.
        /// </summary>
        public string DeletedName { get { if (Deleted) { return "محذوف"; } else return "فعال"; } }
        public string Privilege { get; set; }
        public string Password { get; set; } = "";
        public int AttendanceTimeTableID { get; set; }
        public int ParentID { get; set; }
        public string Relationship { get; set; }
        public string ParentLastLogin { get; set; }
        public List<Mobiles> Mobiles { get; set; } = new List<Mobiles>();
        public bool Deleted { get; set; }
        public string DeletedDateOnUtc { get; set; }
        public string DeletedBy { get; set; }
        public string CreatedOnUtc { get; set; }
        /// <summary>
        /// Converted through Tools.ConvertToLocalTime, which depends on clsGeneral.DateType. An
        /// empty or unparseable stored value comes back unchanged.
        /// </summary>
        public string CreatedLocal
        {
            get
            {
                if (!string.IsNullOrEmpty(CreatedOnUtc))
                {
                    return Tools.ConvertToLocalTime(CreatedOnUtc);
                }
                else return CreatedOnUtc;

            }
        }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public string UpdatedOnUtc { get; set; }
        /// <summary>
        /// Same conversion as CreatedLocal, applied to UpdatedOnUtc.
        /// </summary>
        public string UpdatedLocal
        {
            get
            {
                if (!string.IsNullOrEmpty(UpdatedOnUtc))
                {
                    return Tools.ConvertToLocalTime(UpdatedOnUtc);
                }
                else return UpdatedOnUtc;
            }
        }
        public string UpdatedBy { get; set; }
        public List<Models.ClassSection> ClassSection { get; set; }
    }
    public class SchoolInfo
    {
        public int SchoolID { get; set; }
        public int? Status { get; set; }
        public int? UserID { get; set; }
        public string SchoolManager { get; set; }
        public string SchoolName { get; set; }
        public string MarhalaName { get; set; }
        public string SchoolNo { get; set; }
        public string PrintText { get; set; }
        public string SchoolType { get; set; }
        public string SchoolGender { get; set; }
        public string DateType { get; set; }
        public string IDType { get; set; }
        public DateTime? CreatedOnUtc { get; set; }
        public DateTime? UpdatedOnUtc { get; set; }
        public string AddedBy { get; set; }
        public string AddedFrom { get; set; }
        public bool? Deleted { get; set; }
        public DateTime? DeletedDateOnUtc { get; set; }
        public string DeletedBy { get; set; }
        public string SchoolPic { get; set; }
        public bool Selected { get; set; }
    }
    /// <summary>
    /// Tools.GetVersion sets AndroidNumber, iPhoneNumber, ServiceURL, Message and
    /// UpdateExeFileName, but never sets Number.
    /// </summary>
    public class Version
    {
        public int Number { get; set; }
        public string ServiceURL { get; set; }
        public string Message { get; set; }
        public string UpdateExeFileName { get; set; }
        public int AndroidNumber { get; set; }
        public int iPhoneNumber { get; set; }
    }
}
