/*
 * Describes one file attached to a record, located by ReferenceType and ReferenceID, with its URL,
 * name, payload and audit strings. Two read-only properties re-derive parts of FileName on every
 * read.
 */
using System;
using System.IO;

namespace ParentsApp.Models
{
    public class Attachments
    {
        public Int32 ID { get; set; }
        public Int32 SubUserID { get; set; }
        public Int32 UserID { get; set; }
        public string ReferenceType { get; set; }
        public string ReferenceID { get; set; }
        public string FileUrl { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Path.GetFileName drops any directory part, so "docs/a.pdf" gives "a.pdf". A null
        /// FileName gives null.
        /// </summary>
        public string FileName2 { get {return Path.GetFileName(FileName);}}
        /// <summary>
        /// The result keeps the dot, so "a.pdf" gives ".pdf". A name with no extension gives an
        /// empty string.
        /// </summary>
        public string FileExtension { get { return Path.GetExtension(FileName); } }
        public FileDataType FileType { get; set; }
        public string FileDataType { get; set; }
        public string FileData { get; set; }
        public string AddedFrom { get; set; }
        public string AddedBy { get; set; }
        public string CreatedOnUtc { get; set; }
        public string UpdatedOnUtc { get; set; }
        public bool Selected { get; set; }
    }
}
