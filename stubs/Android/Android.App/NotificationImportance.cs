// Stand-in for Mono.Android's Android.App.NotificationImportance: the importance of a notification channel.
namespace Android.App
{
	public enum NotificationImportance
	{
		Default = 3,
		High = 4,
		Max = 5,
	}
}
