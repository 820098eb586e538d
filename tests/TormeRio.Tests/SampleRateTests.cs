/*
 * These tests check that SampleRate reads the rate types and one integer list per type from the
 * test project's config. The second test saves a copy of that config with one list made malformed.
 * It then runs SampleRate in a new AppDomain that uses the copy, and reads the results back
 * through the domain's data slots.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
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

            // Minutes and Seconds come out with the same list; the other test shows that both rest
            // on the single "MinutesorSeconds" key.
            Assert.Equal(new[] { "Seconds", "Minutes", "Hours" }, sampleRate.LoadSampleRateType());
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 8, 12, 24 }, rates["Hours"]);
            Assert.Equal(new[] { 1, 2, 5, 10, 15, 20, 30, 45 }, rates["Minutes"]);
            Assert.Equal(new[] { 1, 2, 5, 10, 15, 20, 30, 45 }, rates["Seconds"]);
        }

        /// <summary>
        /// ConfigurationManager reads its file once per application domain (Mono's RefreshSection
        /// does nothing), so the malformed copy of the shipped config is read in a new domain.
        /// </summary>
        [Fact]
        public void MalformedValueKeepsOnlyTheListsReadBeforeIt()
        {
            // A GUID in the name gives each run its own file.
            string malformed = Path.Combine(Path.GetTempPath(), "SampleRateTests" + Guid.NewGuid().ToString("N") + ".config");
            XDocument config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            // Single throws if the key is missing or repeated, so a changed config fails here
            // before any domain is created.
            config.Descendants("add").Single(add => (string)add.Attribute("key") == "MinutesorSeconds").SetAttributeValue("value", "1,2,five,10");
            config.Save(malformed);
            AppDomain domain = AppDomain.CreateDomain("MalformedSampleRate", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = malformed });
            try
            {
                // DoCallBack runs the static method inside the new domain. Plain arrays are stored
                // with SetData so that GetData can bring them back across the boundary.
                domain.DoCallBack(LoadSampleRatesIntoDomainData);

                // Only Hours survives: it is read before the malformed list, and neither Minutes
                // nor Seconds is added.
                Assert.Equal(new[] { "Hours" }, (string[])domain.GetData("keys"));
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 8, 12, 24 }, (int[])domain.GetData("hours"));
            }
            finally
            {
                // The domain and the temporary file are removed even when an assertion fails.
                AppDomain.Unload(domain);
                File.Delete(malformed);
            }
        }

        private static void LoadSampleRatesIntoDomainData()
        {
            var rates = new SampleRate().LoadSampleRates();
            AppDomain.CurrentDomain.SetData("keys", rates.Keys.ToArray());
            // Indexing "Hours" throws if that list is missing, and DoCallBack then fails the test.
            AppDomain.CurrentDomain.SetData("hours", rates["Hours"].ToArray());
        }
    }
}
