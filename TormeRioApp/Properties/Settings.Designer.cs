namespace TormeRio.App.Properties
{
    /// <summary>
    /// The program's settings; HourFormat and EllipseSize are the user's and are saved.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AlarmConfig.json")]
        public string AlarmConfigPath
        {
            get { return ((string)(this["AlarmConfigPath"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EmailConfig.json")]
        public string EmailConfigPath
        {
            get { return ((string)(this["EmailConfigPath"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double DefaultHighAlarm
        {
            get { return ((double)(this["DefaultHighAlarm"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double DefaultLowAlarm
        {
            get { return ((double)(this["DefaultLowAlarm"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int HighAlarm
        {
            get { return ((int)(this["HighAlarm"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LowAlarm
        {
            get { return ((int)(this["LowAlarm"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MaxWaitCount
        {
            get { return ((int)(this["MaxWaitCount"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public long YaxisMax
        {
            get { return ((long)(this["YaxisMax"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long YaxisMin
        {
            get { return ((long)(this["YaxisMin"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public long YaxisRange
        {
            get { return ((long)(this["YaxisRange"])); }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public double EllipseSize
        {
            get { return ((double)(this["EllipseSize"])); }
            set { this["EllipseSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HourFormat
        {
            get { return ((bool)(this["HourFormat"])); }
            set { this["HourFormat"] = value; }
        }
    }
}
