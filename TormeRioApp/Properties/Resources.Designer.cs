namespace TormeRio.App.Properties
{
    /// <summary>
    /// Strongly typed access to the strings in Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("TormeRio.App.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AlarmValidationMessage
        {
            get { return ResourceManager.GetString("AlarmValidationMessage", resourceCulture); }
        }

        internal static string AnnotationSaveMessage
        {
            get { return ResourceManager.GetString("AnnotationSaveMessage", resourceCulture); }
        }

        internal static string ApplicationClosingMSG
        {
            get { return ResourceManager.GetString("ApplicationClosingMSG", resourceCulture); }
        }

        internal static string ApplicationName
        {
            get { return ResourceManager.GetString("ApplicationName", resourceCulture); }
        }

        internal static string COMConnect
        {
            get { return ResourceManager.GetString("COMConnect", resourceCulture); }
        }

        internal static string COMConnecting
        {
            get { return ResourceManager.GetString("COMConnecting", resourceCulture); }
        }

        internal static string COMDisconnect
        {
            get { return ResourceManager.GetString("COMDisconnect", resourceCulture); }
        }

        internal static string COMDisconnecting
        {
            get { return ResourceManager.GetString("COMDisconnecting", resourceCulture); }
        }

        internal static string ComPortError
        {
            get { return ResourceManager.GetString("ComPortError", resourceCulture); }
        }

        internal static string ComPortNotOpened
        {
            get { return ResourceManager.GetString("ComPortNotOpened", resourceCulture); }
        }

        internal static string ComPortInterfaceNotAvaiable
        {
            get { return ResourceManager.GetString("ComPortInterfaceNotAvaiable", resourceCulture); }
        }

        internal static string EmailConfigurationerrormessage
        {
            get { return ResourceManager.GetString("EmailConfigurationerrormessage", resourceCulture); }
        }

        internal static string ErrorPrinting
        {
            get { return ResourceManager.GetString("ErrorPrinting", resourceCulture); }
        }

        internal static string ExportMsg
        {
            get { return ResourceManager.GetString("ExportMsg", resourceCulture); }
        }

        internal static string IgnoreData
        {
            get { return ResourceManager.GetString("IgnoreData", resourceCulture); }
        }

        internal static string ImportCompleted
        {
            get { return ResourceManager.GetString("ImportCompleted", resourceCulture); }
        }

        internal static string ImportErrorFileInvalid
        {
            get { return ResourceManager.GetString("ImportErrorFileInvalid", resourceCulture); }
        }

        internal static string ImportInProgress
        {
            get { return ResourceManager.GetString("ImportInProgress", resourceCulture); }
        }

        internal static string Information
        {
            get { return ResourceManager.GetString("Information", resourceCulture); }
        }

        internal static string InitializeQueue
        {
            get { return ResourceManager.GetString("InitializeQueue", resourceCulture); }
        }

        internal static string NewChannelMsg
        {
            get { return ResourceManager.GetString("NewChannelMsg", resourceCulture); }
        }

        internal static string PauseComPortError1
        {
            get { return ResourceManager.GetString("PauseComPortError1", resourceCulture); }
        }

        internal static string PauseMessage
        {
            get { return ResourceManager.GetString("PauseMessage", resourceCulture); }
        }

        internal static string PortActive
        {
            get { return ResourceManager.GetString("PortActive", resourceCulture); }
        }

        internal static string PrintPreview
        {
            get { return ResourceManager.GetString("PrintPreview", resourceCulture); }
        }

        internal static string RangeMaxValue
        {
            get { return ResourceManager.GetString("RangeMaxValue", resourceCulture); }
        }

        internal static string RangeMinY_Axis
        {
            get { return ResourceManager.GetString("RangeMinY_Axis", resourceCulture); }
        }

        internal static string RangeValidation
        {
            get { return ResourceManager.GetString("RangeValidation", resourceCulture); }
        }

        internal static string RunTimeChannelIdentifierError1
        {
            get { return ResourceManager.GetString("RunTimeChannelIdentifierError1", resourceCulture); }
        }

        internal static string StartComPortError1
        {
            get { return ResourceManager.GetString("StartComPortError1", resourceCulture); }
        }

        internal static string StartMessage
        {
            get { return ResourceManager.GetString("StartMessage", resourceCulture); }
        }

        internal static string StopComPortError1
        {
            get { return ResourceManager.GetString("StopComPortError1", resourceCulture); }
        }

        internal static string StopMessage
        {
            get { return ResourceManager.GetString("StopMessage", resourceCulture); }
        }

        internal static string StrategyNullMessage
        {
            get { return ResourceManager.GetString("StrategyNullMessage", resourceCulture); }
        }

        internal static string ThreadAbort
        {
            get { return ResourceManager.GetString("ThreadAbort", resourceCulture); }
        }

        internal static string TimerError1
        {
            get { return ResourceManager.GetString("TimerError1", resourceCulture); }
        }

        internal static string USB
        {
            get { return ResourceManager.GetString("USB", resourceCulture); }
        }

        internal static string UnitChangeNotification
        {
            get { return ResourceManager.GetString("UnitChangeNotification", resourceCulture); }
        }

        internal static string ValueValidation
        {
            get { return ResourceManager.GetString("ValueValidation", resourceCulture); }
        }

        internal static string WaitTimeErrorMessage
        {
            get { return ResourceManager.GetString("WaitTimeErrorMessage", resourceCulture); }
        }

        internal static string Warning
        {
            get { return ResourceManager.GetString("Warning", resourceCulture); }
        }
    }
}
