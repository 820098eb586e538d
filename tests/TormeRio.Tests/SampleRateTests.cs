using System;
using System.Configuration;
using TormeRio.App.Network.SampleRate;
using Xunit;

namespace TormeRio.Tests
{
    /// <summary>
    /// SampleRate over the program's own App.config (the test project's config file).
    /// </summary>
    public class SampleRateTests
    {
        [Fact]
        public void ShippedListsGiveTheTypesAndTheirValues()
        {
            var sampleRate = new SampleRate();

            var rates = sampleRate.LoadSampleRates();

            Assert.Equal(new[] { "Hours", "Minutes", "Seconds" }, sampleRate.LoadSampleRateType());
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 8, 12, 24 }, rates["Hours"]);
            Assert.Equal(new[] { 1, 2, 5, 10, 15, 20, 30, 45 }, rates["Minutes"]);
            Assert.Equal(new[] { 1, 2, 5, 10, 15, 20, 30, 45 }, rates["Seconds"]);
        }

        [Fact]
        public void MalformedValueKeepsOnlyTheListsReadBeforeIt()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            KeyValueConfigurationElement setting = config.AppSettings.Settings["MinutesorSeconds"];
            string shipped = setting.Value;
            setting.Value = "1,2,five,10";
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
            try
            {
                var rates = new SampleRate().LoadSampleRates();

                Assert.Equal(new[] { "Hours" }, rates.Keys);
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 8, 12, 24 }, rates["Hours"]);
            }
            finally
            {
                setting.Value = shipped;
                config.Save();
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
    }
}
