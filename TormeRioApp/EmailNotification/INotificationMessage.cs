/*
 * Alarm kinds for notifications, and a contract exposing a notification's message text and kind.
 */
namespace TormeRio.App.EmailNotification
{
    public enum NotificationType
    {
        HighAlarm,
        LowAlarm
    }

    public interface INotificationMessage
    {
        string GetMessage();

        NotificationType GetMessageType();
    }
}
