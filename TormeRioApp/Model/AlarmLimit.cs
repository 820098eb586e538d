/*
 * Alarm classification of a value; the explicit numbers give Normal 0, Lower 1, Upper 2.
 */
namespace TormeRio.App.Model
{
    public enum AlarmLimit
    {
        Upper = 2,
        Lower = 1,
        Normal = 0
    }
}
