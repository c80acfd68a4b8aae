/*
 * Notification categories numbered 0 to 4, with None set apart at 99.
 */
namespace ParentsApp.ViewModels;

public enum NotificationEnum
{
    NewsNotification,
    CommunityNotification,
    SLearningNotification,
    CLearningNotification,
    ConnectionTalkNotification,
    None = 99,
}
