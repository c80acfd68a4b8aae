// Stand-in for Mono.Android's Android.App.DownloadStatus: the status of a download, also used as a
// query filter.
using System;

namespace Android.App
{
	[Flags]
	public enum DownloadStatus
	{
		Pending = 1,
		Running = 2,
		Paused = 4,
		Successful = 8,
		Failed = 16,
	}
}
