/*
 * One person who can be chatted with, identified by UserGUID and UserType and shown with a name,
 * an image, a school and online state.
 */
using System;

namespace ParentsApp.Models
{
    public class ChatContact
    {
        public Int32 ID { get; set; }
        public string UserType { get; set; }
        public Guid UserGUID { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        /// <summary>
        /// The two parts are always joined with one space, so a null SecondName with FirstName "A"
        /// yields "A ".
        /// </summary>
        public string FullName { get { return FirstName + " " + SecondName; } }
        public string AccountImage { get; set; }
        public string Marhala_ID { get; set; }
        public string SchoolName { get; set; }
        public bool IsOnline { get; set; }
        public string LastSeen { get; set; }
    }
}
