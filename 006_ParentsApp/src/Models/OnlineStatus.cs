/*
 * Reports whether a user, by GUID and type, is online.
 */
namespace ParentsApp.Models
{
    public class OnlineStatus
    {
        public string UserGUID { get; set; }
        public string UserType { get; set; }
        public bool IsOnline { get; set; }
    }
}
