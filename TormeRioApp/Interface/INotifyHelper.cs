/*
 * Contract for saving notification settings given as a NotifySettingModel.
 */
using TormeRio.App.Model;

namespace TormeRio.App.Interface
{
    public interface INotifyHelper
    {
        void Save(NotifySettingModel notifymodel);
    }
}
