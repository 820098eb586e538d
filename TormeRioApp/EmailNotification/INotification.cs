/*
 * Contract for sending a notification using the given notification settings.
 */
using TormeRio.App.EmailNotification.Notifier;

namespace TormeRio.App.EmailNotification
{
    public interface INotification
    {
        void Notify(INotificationSetting NotificationSetting);
    }
}
