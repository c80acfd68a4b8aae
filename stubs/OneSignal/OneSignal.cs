// Stand-in for the OneSignalSDK.DotNet package (not served here), a push-notification service
// that is not rebuilt: Login only keeps the external user id that the app signs in with.
namespace OneSignalSDK.DotNet
{
    public static class OneSignal
    {
        public static string ExternalId { get; private set; }

        public static void Login(string externalId)
        {
            ExternalId = externalId;
        }
    }
}
