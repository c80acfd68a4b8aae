/*
 * Wraps the notification manager taken from the dependency service. Each notification the manager
 * reports is formatted into the Message property. OnSend schedules local notifications, numbering
 * their titles with a counter kept per instance.
 */
using System;
using Microsoft.Maui.Controls;
namespace ParentsApp.Services.Notification
{
	public class NotificationEventArgs : EventArgs
	{
		public string Title { get; set; }
		public string Message { get; set; }
	}

	public class NotificationService
	{
		INotificationManager notificationManager;
		public string Message { get; set; }
		int notificationNumber = 0;

		public NotificationService()
		{
			notificationManager = DependencyService.Get<INotificationManager>();
			notificationManager.NotificationReceived += (sender, eventArgs) =>
			{
				// A direct cast, so the handler throws if the manager raises the event with a
				// different EventArgs type.
				var evtData = (NotificationEventArgs)eventArgs;
				Message = ShowNotification(evtData.Title, evtData.Message);
			};
		}

		public string ShowNotification(string title, string message)
		{
			return $"Notification Received:\nTitle: {title}\nMessage: {message}";
		}

		public void OnSend(string text)
		{
			// Uses the current local time as the send time.
			OnSend(text, DateTime.Now);
		}

		public void OnSend(string text, DateTime sendTime)
		{
			// The counter starts at 0, so the first call with text "A" produces the title "Local
			// Notification #1A".
			notificationNumber++;
			string title = $"Local Notification #{notificationNumber}" + text;
			string message = "予定があります。";
			notificationManager.SendNotification(title, message, null, sendTime);
		}
	}
}
