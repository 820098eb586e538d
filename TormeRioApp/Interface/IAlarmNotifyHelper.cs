/*
 * Contract for persisting an alarm annotation described by an AlarmAnnotationsModel.
 */
using TormeRio.App.Model;

namespace TormeRio.App.Interface
{
    public interface IAlarmNotifyHelper
    {
        void SaveAlarmAnnotation(AlarmAnnotationsModel alarmModel);
    }
}
