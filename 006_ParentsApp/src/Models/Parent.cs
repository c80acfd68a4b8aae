/*
 * A parent account. Most of its display fields are kept in private backing properties and exposed
 * through public properties that raise PropertyChanged only when a value actually changes, so
 * bound views refresh with no redundant events. The remaining fields, such as the codes, counts
 * and dates, are plain properties that notify nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ParentsApp.Models
{
    public class Parent : INotifyPropertyChanged
    {
        string fullname;
        public Int32 ID { get; set; }
        string username { get; set; }
        public string UserName
        {
            get { return username; }
            set
            {
                // This is an ordinal string comparison, so changing only the letter case still
                // counts as a change and notifies.
                if (username != value)
                {
                    username = value;
                    OnPropertyChanged();
                }
            }
        }
        public string UserPassword { get; set; }
        string email { get; set; }
        public string Email
        {
            get { return email; }
            set
            {
                if (email != value)
                {
                    email = value;
                    OnPropertyChanged();
                }
            }
        }
        bool emailstatus { get; set; }
        public bool EmailStatus
        {
            get { return emailstatus; }
            set
            {
                if (emailstatus != value)
                {
                    emailstatus = value;
                    OnPropertyChanged();
                }
            }
        }
        string emailstatusname;
        public string EmailStatusName
        {
            get
            {
                // The label is computed from emailstatus alone, with one fixed Arabic string for
                // true and another for false.
                if (emailstatus) { return "مفعل" ; } else { return "غير مفعل"; }
            }

            set
            {
                if (emailstatusname != value)
                {
                    emailstatusname = value;
                    OnPropertyChanged();
                }
            }
        }
        string userstatus { get; set; }

        public string UserStatus
        {
            // This is the same notify-on-change pattern as the other display fields. Bindings
            // observing UserStatus see each distinct new value.
            get { return userstatus; }
            set
            {
                if (userstatus != value)
                {
                    userstatus = value;
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        /// The value is rebuilt on every read from firstname and secondname, each followed by a
        /// single space, so "A" and "B" give "A B ".
        /// </summary>
        public string FullName { get { return firstname + " " + secondname + " "; }
            set
            {
                if (fullname != value)
                {
                    fullname = value;
                    OnPropertyChanged();
                }
            }
        }
        string firstname { get; set; } 
        public string FirstName
        {
            // Setting FirstName notifies only FirstName. A view bound to FullName gets no event
            // from this setter.
            get { return firstname; }
            set
            {
                if (firstname != value)
                {
                    firstname = value;
                    OnPropertyChanged();
                }
            }
        }
        string secondname { get; set; }
        public string SecondName
        {
            get { return secondname; }
            set
            {
                if (secondname != value)
                {
                    secondname = value;
                    OnPropertyChanged();
                }
            }
        }
        string mobile { get; set; }
        public string Mobile
        {
            get { return mobile; }
            set
            {
                if (mobile != value)
                {
                    mobile = value;
                    OnPropertyChanged();
                }
            }
        }
        public string LastSeen { get; set; }
        public bool IsOnline { get; set; }
        public string ActivationDateOnUtc { get; set; }
        public string ActivationCode { get; set; }
        public string ResetCode { get; set; }
        public Int32 CountryID { get; set; }
        public Int32 LoginCount { get; set; }
        public string LastLoginFrom { get; set; }
        public string LastLoginDate { get; set; }
        public string AddedFrom { get; set; }
        public string CreatedOnUtc { get; set; }
        public string UpdatedOnUtc { get; set; }
        public string AccountImage { get; set; }
        public Guid GUID { get; set; }
        public string UserType { get; set; }


        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged([CallerMemberName] string PropertyName = null)
        {
            // The null-conditional invoke skips the call when nobody is subscribed.
            // CallerMemberName supplies the calling property's name, such as "Email".
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }
    }
}
