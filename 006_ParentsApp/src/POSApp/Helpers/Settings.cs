using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Essentials;

namespace POSApp.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// This key and its default are not read by any property in this class; each setting below
        /// is stored under its own property name instead.
        /// </summary>
        private const string SettingsKey = "settings_key";
        private static readonly string SettingsDefault = string.Empty;

        #region Setting Constants

        /// <summary>
        /// Resolved on every access, so each getter and setter goes to whatever store the platform
        /// plugin currently provides.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        #endregion


        public static string UserNameOrEmail
        {
            // Keys come from nameof, so renaming a property changes its storage key and values
            // saved under the old name are no longer found.
            get => AppSettings.GetValueOrDefault(nameof(UserNameOrEmail), "");
            set => AppSettings.AddOrUpdateValue(nameof(UserNameOrEmail), value);
        }

        public static string Password
        {
            // Kept in the platform's secure storage, not in the plain settings store, and empty
            // until a login has been saved.
            get => SecureStorage.GetAsync(nameof(Password)).GetAwaiter().GetResult() ?? "";
            set => SecureStorage.SetAsync(nameof(Password), value).GetAwaiter().GetResult();
        }

        public static int LastEventID
        {
            // Zero means no event has been seen yet, so the first dashboard request asks from the
            // start.
            get => AppSettings.GetValueOrDefault(nameof(LastEventID), 0);
            set => AppSettings.AddOrUpdateValue(nameof(LastEventID), value);
        }

        public static int LastNewsID
        {
            get => AppSettings.GetValueOrDefault(nameof(LastNewsID), 0);
            set => AppSettings.AddOrUpdateValue(nameof(LastNewsID), value);
        }

        public static string DateType
        {
            // The default "g" is passed on as a date format string unless the user has stored
            // another.
            get => AppSettings.GetValueOrDefault(nameof(DateType), "g");
            set => AppSettings.AddOrUpdateValue(nameof(DateType), value);
        }

        /// <summary>
        /// Kept as a string with default "0", unlike the integer news and event markers; the
        /// dashboard request carries it as a long, so it must parse as a whole number.
        /// </summary>
        public static string LastMessageID
        {
            get => AppSettings.GetValueOrDefault(nameof(LastMessageID), "0");
            set => AppSettings.AddOrUpdateValue(nameof(LastMessageID), value);
        }

        public static string ChatHubUrl
        {
            // A stored value replaces this default, so the chat connection can point at another
            // hub without a rebuild.
            get => AppSettings.GetValueOrDefault(nameof(ChatHubUrl), "http://norlalix.com/hub/chatHub");
            set => AppSettings.AddOrUpdateValue(nameof(ChatHubUrl), value);
        }
    }
}
