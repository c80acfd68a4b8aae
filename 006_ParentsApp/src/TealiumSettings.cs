/*
 * Sends analytics views and events to a Tealium instance found by the account, profile and
 * environment in App.TealiumConfigs. Callers must assign InstanceManager first; until then every
 * Track call does nothing. The readonly names are read once, when the class first initializes, so
 * App.TealiumConfigs must already be filled by then.
 */
using Tealium;
using Environment = Tealium.Environment;

namespace ParentsApp;

public static class TealiumSettings
{
    /// <summary>
    /// Only the exact string "prod" selects Prod; any other value, including different casing,
    /// falls back to Dev.
    /// </summary>
    public static Environment Environment =>
        App.TealiumConfigs.Environment == "prod" ? Environment.Prod : Environment.Dev;

    public static readonly string AccountName = App.TealiumConfigs.Account;
    public static readonly string ProfileName = App.TealiumConfigs.Profile;
    public static readonly string RemoteCommandId = App.TealiumConfigs.RemoteCommand;

    public static ITealiumInstanceManager InstanceManager { get; set; }

    /// <summary>
    /// Looked up again on each access, not cached.
    /// </summary>
    public static ITealium DefaultInstance => InstanceManager?.GetExistingInstance(AccountName, ProfileName, Environment);

    public static void TrackView(string viewName, Dictionary<string, object> tealiumParams = null)
    {
        if (DefaultInstance != null) { DefaultInstance.Track(new TealiumView(viewName, tealiumParams)); }
    }

    public static void TrackViewIdName(string viewId, string viewName)
    {
        // For example, "12" and "Home" become the view name "12_Home".
        TrackView(viewId + "_" + viewName);
    }

    public static void TrackEvent(string e, Dictionary<string, object> dic = null)
    {
        if (DefaultInstance != null)
        {
            Dictionary<string, object> trackData =[];
            if (dic != null)
            {
                foreach (KeyValuePair<string, object> pair in dic)
                {
                    // Nulls and values whose text is "<null>" are sent as empty strings; the
                    // caller's dictionary is copied, not changed.
                    if (pair.Value == null || pair.Value.ToString() == "<null>")
                    {
                        trackData[pair.Key] = string.Empty;
                    }
                    else
                    {
                        trackData[pair.Key] = pair.Value;
                    }
                }
            }

            DefaultInstance.Track(new TealiumEvent(e, trackData));
        }
    }

    public static void EnableNotificationForCalmerex()
    {
        TrackEvent("event_push_button1", new Dictionary<string, object>{{"push_status","on"}});
    }
    public static void DisableNotificationForCalmerex()
    {
        TrackEvent("event_push_button1", new Dictionary<string, object> { { "push_status", "off" } });
    }
}
