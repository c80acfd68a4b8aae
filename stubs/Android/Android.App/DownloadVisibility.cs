// Stand-in for Mono.Android's Android.App.DownloadVisibility: whether a download shows a notification.
namespace Android.App
{
	public enum DownloadVisibility
	{
		Visible = 0,
		VisibleNotifyCompleted = 1,
	}
}
