using TormeRio.App.Model;
using Newtonsoft.Json;
using System.IO;

namespace TormeRio.App.Interface
{
    /// <summary>
    /// Stores the e-mail notification settings as JSON in the file that NotificationViewModel
    /// and the notification setting read.
    /// </summary>
    public class JsonNotifyHelper : INotifyHelper
    {
        private readonly string filename;

        /// <summary>
        /// Creates the helper for the settings file.
        /// </summary>
        /// <param name="filename">The JSON file the settings are written to.</param>
        public JsonNotifyHelper(string filename)
        {
            this.filename = filename;
        }

        /// <summary>
        /// Writes the model to the file, creating its folder when it is missing.
        /// </summary>
        /// <param name="notifymodel">The settings to store.</param>
        public void Save(NotifySettingModel notifymodel)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            File.WriteAllText(filename, JsonConvert.SerializeObject(notifymodel, Formatting.Indented));
        }
    }
}
