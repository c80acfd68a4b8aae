/*
 * Holds caller identity and context in LoginInfo, which other request classes embed, and a
 * Success/Message outcome type; IP_Private is the only member with code of its own.
 */
using ParentsApp;
using ParentsApp.Models;

namespace RenvaTo
{
    public class LoginInfo
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Key { get; set; }
        public int CountryID { get; set; }
        public string LoginUserName { get; set; }
        public string LoginFrom { get; set; }
        public int Marhala_ID { get; set; }
        public Xamarin.Essentials.Location coord { get; set; }
        /// <summary>
        /// Has no setter and calls Tools.GetLocalIPAddress on every read, so the value reflects the
        /// moment it is read.
        /// </summary>
        public string IP_Private => Tools.GetLocalIPAddress();
        public int SubUserID { get; set; }
        public string UserType { get; set; }
        public string UserGuid { get; set; }
    }

    public class LoginResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
