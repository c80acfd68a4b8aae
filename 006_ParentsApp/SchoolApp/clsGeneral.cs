using System.Collections.Generic;
using ParentsApp.Models;

namespace ParentsApp
{
    /// <summary>
    /// The school app's shared state: the signed-in parent, the session sent with each call, the
    /// version read from the setup file and the values loaded after sign-in.
    /// </summary>
    public static class clsGeneral
    {
        /// <summary>
        /// The app's own version numbers; a higher number in the setup file opens UpdatePage.
        /// </summary>
        public static int Android_Version = 1;
        public static int iOS_Version = 1;

        /// <summary>
        /// Sent as LoginFrom and AddedFrom so the server knows which client made the call.
        /// </summary>
        public static string AddedFrom = "ParentApp";

        /// <summary>
        /// The shared key that the calls made before sign-in carry. Its value is not in the
        /// sources, so it stays empty until it is set.
        /// </summary>
        public static string Key;

        /// <summary>
        /// Store links. Their values are not in the sources.
        /// </summary>
        public static string AppUri;
        public static string ParentAPPUrl;
        public static string SchoolAPPUrl;

        /// <summary>
        /// Filled by Tools.GetVersion; created empty so ServiceURL can be read before the first
        /// fetch.
        /// </summary>
        public static Version version = new Version();
        public static LoginData currentUser;
        public static RenvaTo.LoginInfo loginInfo;
        /// <summary>
        /// "h" for Hijri, anything else for Gregorian; copied from Settings.DateType.
        /// </summary>
        public static string DateType = "g";
        public static TodayDate TodayDate;
        public static CustmDate TodayCustmDate;
        public static ParentDashboard DashboardInfo;
        public static List<Country> Countries;
        public static bool LoadError;
    }
}
