/*
 * Contract for notification settings: read an EmailConfig, refresh it, and update the message.
 */
namespace TormeRio.App.EmailNotification.Notifier
{
    public interface INotificationSetting
    {
        EmailConfig GetSetting();

        void Refresh();

        void UpdateMessage(string Message);
    }
}
