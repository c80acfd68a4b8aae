// Stand-in for Mono.Android's Android.App.DownloadManager: downloads a URL over HTTP into the
// device's shared storage (Android.OS.Environment), in the background, and answers queries on the
// status of its downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Database;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/DownloadManager", DoNotGenerateAcw = true)]
	public class DownloadManager : Java.Lang.Object
	{
		public const string ActionViewDownloads = "android.intent.action.VIEW_DOWNLOADS";
		public const string ColumnStatus = "status";

		static readonly HttpClient http = new HttpClient ();
		readonly List<DownloadStatus> downloads = new List<DownloadStatus> ();

		internal DownloadManager ()
		{
		}

		public long Enqueue (Request request)
		{
			int id;
			lock (downloads) {
				downloads.Add (DownloadStatus.Pending);
				id = downloads.Count - 1;
			}
			Task.Run (async () => {
				SetStatus (id, DownloadStatus.Running);
				try {
					using var message = new HttpRequestMessage (HttpMethod.Get, request.Uri.ToString ());
					foreach (var (name, value) in request.Headers)
						message.Headers.TryAddWithoutValidation (name, value);
					using var response = await http.SendAsync (message);
					response.EnsureSuccessStatusCode ();
					Directory.CreateDirectory (Path.GetDirectoryName (request.Destination)!);
					await File.WriteAllBytesAsync (request.Destination, await response.Content.ReadAsByteArrayAsync ());
					SetStatus (id, DownloadStatus.Successful);
				} catch (Exception) {
					SetStatus (id, DownloadStatus.Failed);
				}
			});
			return id + 1;
		}

		void SetStatus (int id, DownloadStatus status)
		{
			lock (downloads)
				downloads [id] = status;
		}

		public ICursor? InvokeQuery (Query query)
		{
			lock (downloads)
				return new StatusCursor (downloads.Where ((status, index) => (query.IdFilter == null || query.IdFilter.Contains (index + 1)) && (status & query.StatusFilter) != 0).ToList ());
		}

		[Register ("android/app/DownloadManager$Request", DoNotGenerateAcw = true)]
		public class Request : Java.Lang.Object
		{
			internal readonly List<(string, string)> Headers = new List<(string, string)> ();

			public Request (Android.Net.Uri uri)
			{
				Uri = uri;
			}

			internal Android.Net.Uri Uri { get; }

			internal string Destination { get; private set; } = string.Empty;

			public Request SetNotificationVisibility (DownloadVisibility visibility) => this;

			public Request SetDestinationInExternalPublicDir (string dirType, string subPath)
			{
				Destination = Path.Combine (Android.OS.Environment.StorageRoot, dirType, subPath);
				return this;
			}

			public Request AddRequestHeader (string header, string? value)
			{
				Headers.Add ((header, value ?? string.Empty));
				return this;
			}
		}

		[Register ("android/app/DownloadManager$Query", DoNotGenerateAcw = true)]
		public class Query : Java.Lang.Object
		{
			internal DownloadStatus StatusFilter { get; private set; } = (DownloadStatus) ~0;

			internal long[]? IdFilter { get; private set; }

			public Query SetFilterById (params long[] ids)
			{
				IdFilter = ids;
				return this;
			}

			public Query SetFilterByStatus (DownloadStatus flags)
			{
				StatusFilter = flags;
				return this;
			}
		}

		sealed class StatusCursor : Java.Lang.Object, ICursor
		{
			readonly List<DownloadStatus> rows;
			int position = -1;

			public StatusCursor (List<DownloadStatus> rows)
			{
				this.rows = rows;
			}

			public bool MoveToFirst ()
			{
				position = 0;
				return rows.Count > 0;
			}

			public int GetColumnIndex (string columnName) => columnName == ColumnStatus ? 0 : -1;

			public int GetInt (int columnIndex) => (int) rows [position];
		}
	}
}
