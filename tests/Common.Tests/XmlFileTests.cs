/*
 * Checks the XML-backed catalogues and settings by writing small data files, loading them, and
 * asserting on the values the static readers return. WriteDataFile puts each file in the Xml
 * folder under the program's base folder, where the Read methods look for it. Each reader holds
 * its loaded data in static state, so each test calls Read after writing its file and before
 * making any query. The SoftSetting test points XDG_CONFIG_HOME at a fresh temp folder and
 * redirects Console.Error, and restores both in a finally block.
 */
using System;
using System.IO;
using Common.ReadOnlyXml.Config;
using Common.SoftSettingXml;
using Common.Xml.Cable;
using Common.Xml.Config;
using Common.Xml.Error;
using Common.Xml.LightCurtain;
using Xunit;

namespace Common.Tests
{
    // The namespace Common.SoftSettingXml would hide the class of that name.
    using SoftSettingXml = Common.Xml.Soft.SoftSettingXml;

    public class XmlFileTests
    {
        /// <summary>Writes a data file into the Xml folder beside the test program.</summary>
        static void WriteDataFile(string name, string content)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xml");
            Directory.CreateDirectory(dir);
            // Each file gets an XML declaration followed by the content passed in.
            File.WriteAllText(Path.Combine(dir, name), "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + content);
        }

        [Fact]
        public void SoftConfigReadsEntriesSpSpecAndVersionLimits()
        {
            // The first data element has no key and should be skipped; SpSpec3 is left out so the
            // test can show where the numbered list ends.
            WriteDataFile("softConfig.xml", "<softConfig>" +
                "<data>no key</data><data key=\"Mode\">developer</data><data key=\"PollingTime\">250</data>" +
                "<data key=\"Bad\">x</data><data key=\"CheckVersionFlag\">True</data>" +
                "<data key=\"SpSpec1\">S1,Special one,A,,B</data><data key=\"SpSpec2\">S2</data>" +
                "<data key=\"SpSpec4\">S4,after a gap</data>" +
                "<data key=\"VerLimit1\">Lc,1.10,X1,X2</data><data key=\"VerLimit2\">1,2.00</data>" +
                "</softConfig>");
            Assert.True(SoftConfigXml.Read());

            Assert.Equal("developer", SoftConfigXml.GetData(SoftConfigXml.SOFT_CONFIG_MODE));
            Assert.Equal("given", SoftConfigXml.GetData("Missing", "given"));
            // After the call above that passed "given" as the default, the call without a default
            // is expected to return that same value.
            Assert.Equal("given", SoftConfigXml.GetData("Missing"));
            Assert.Equal(250, SoftConfigXml.GetDataValue(SoftConfigXml.SOFT_CONFIG_POLLING_TIME, 100));
            // A value that does not parse as a number gives the default passed in.
            Assert.Equal(7, SoftConfigXml.GetDataValue("Bad", 7));
            Assert.True(SoftConfigXml.GetDataBool(SoftConfigXml.SOFT_CONFIG_CHECK_VERSION_FLAG, false));
            Assert.False(SoftConfigXml.GetDataBool("Bad", false));

            var spSpec = SoftConfigXml.GetSpSpec();
            // SpSpec4 is not returned: reading stops at the first missing number, SpSpec3.
            Assert.Equal(2, spSpec.Count);
            Assert.Equal("S1", spSpec[0].Special);
            Assert.Equal("Special one", spSpec[0].Text);
            // Fields are split on commas as special, text, then codes; the empty code between "A"
            // and "B" is dropped.
            Assert.Equal(new[] { "A", "B" }, spSpec[0].Code);
            Assert.Equal(string.Empty, spSpec[1].Text);
            // An entry with only the special field gives empty text and no codes.
            Assert.Empty(spSpec[1].Code);

            var limits = SoftConfigXml.GetVersionLimit();
            Assert.Equal(2, limits.Count);
            Assert.Equal(VersionLimit.VersionLimitTargetTypes.Lc, limits[0].Target);
            Assert.Equal("1.10", limits[0].Version);
            Assert.Equal(new[] { "X1", "X2" }, limits[0].Code);
            // The target field "1" is expected to give the If target, just as "Lc" gives Lc.
            Assert.Equal(VersionLimit.VersionLimitTargetTypes.If, limits[1].Target);
            Assert.Empty(limits[1].Code);
        }

        [Fact]
        public void SoftConfigVersionLimitSyntaxErrorsNameTheKey()
        {
            WriteDataFile("softConfig.xml", "<softConfig><data key=\"VerLimit1\">Zz,1.0</data></softConfig>");
            SoftConfigXml.Read();
            // An unknown target such as "Zz" throws a plain Exception whose message names the key;
            // the result of Read is not needed here.
            Exception e = Assert.Throws<Exception>(() => SoftConfigXml.GetVersionLimit());
            Assert.Contains("VerLimit1", e.Message);

            WriteDataFile("softConfig.xml", "<softConfig><data key=\"VerLimit1\">If,1.0</data><data key=\"VerLimit2\">Lc</data></softConfig>");
            SoftConfigXml.Read();
            // The valid VerLimit1 passes, and VerLimit2, which has a target but no version, throws
            // with its own key in the message.
            e = Assert.Throws<Exception>(() => SoftConfigXml.GetVersionLimit());
            Assert.Contains("VerLimit2", e.Message);
        }

        [Fact]
        public void SoftSettingCreatesDefaultsKeepsChangesAndLogsLoadErrors()
        {
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string home = Path.Combine(Path.GetTempPath(), "CommonTests" + Guid.NewGuid().ToString("N"));
            // This makes the settings file land under a fresh temp folder instead of the user's
            // real configuration.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            TextWriter oldError = Console.Error;
            // Load errors are written to Console.Error; a throwaway writer keeps them out of the
            // test output until the error check below.
            Console.SetError(new StringWriter());
            try
            {
                // The first Read of the program fails on a broken file; the settings still answer
                // with their defaults.
                string dir = Path.Combine(home, "Lorvolin-ID SOLSAVIA Safety\\Configurator Light Curtain");
                Directory.CreateDirectory(dir);
                // The file is cut off in the middle of an attribute, so it cannot be parsed.
                File.WriteAllText(Path.Combine(dir, "softSetting.xml"), "<settingData><data key=");
                Assert.False(SoftSettingXml.Read());
                // Even after the failed Read, GetData still answers with the default it is given.
                Assert.Equal("auto", SoftSettingXml.GetData(SoftSettingXml.SOFT_SETTING_LANGUAGE, "auto"));
                Assert.True(SoftSettingXml.Delete());

                Assert.True(SoftSettingXml.Read());
                // The path is found by search rather than built, because the test does not assume
                // how the folder name is laid out on the disk.
                string file = Assert.Single(Directory.GetFiles(home, "softSetting.xml", SearchOption.AllDirectories));
                // A Read with no file creates one holding default values, such as this
                // speed-button list.
                Assert.Equal("1,2,3,4,8,9", SoftSettingXml.GetData(SoftSettingXml.SOFT_SETTING_SPEED_BUTTON));
                Assert.Equal("auto", SoftSettingXml.GetData(SoftSettingXml.SOFT_SETTING_LANGUAGE));

                Assert.True(SoftSettingXml.SetData(SoftSettingXml.SOFT_SETTING_LANGUAGE, "ja"));
                // SetData returns false for this key, yet the value is still stored: it reads back
                // as "10" after Write and Read.
                Assert.False(SoftSettingXml.SetData(SoftSettingXml.SOFT_SETTING_WINDOW_LEFT, "10"));
                SoftSettingXml.SetData(SoftSettingXml.SOFT_SETTING_WINDOW_TOP, "20");
                SoftSettingXml.RemoveData(SoftSettingXml.SOFT_SETTING_WINDOW_TOP);
                Assert.True(SoftSettingXml.Write());

                Assert.True(SoftSettingXml.Read());
                Assert.Equal("ja", SoftSettingXml.GetData(SoftSettingXml.SOFT_SETTING_LANGUAGE));
                Assert.Equal("10", SoftSettingXml.GetData(SoftSettingXml.SOFT_SETTING_WINDOW_LEFT));
                // A removed key reads back as an empty string.
                Assert.Equal(string.Empty, SoftSettingXml.GetData(SoftSettingXml.SOFT_SETTING_WINDOW_TOP));
                Assert.NotEqual(string.Empty, SoftSettingXml.GetData(SoftSettingXml.SOFTWARE_VERSION));

                // A data element without a key is skipped, and the keyed one is still read.
                File.WriteAllText(file, "<settingData><data>no key</data><data key=\"Language\">en</data></settingData>");
                Assert.True(SoftSettingXml.Read());
                Assert.Equal("en", SoftSettingXml.GetData(SoftSettingXml.SOFT_SETTING_LANGUAGE));

                File.WriteAllText(file, "<settingData><data key=");
                var error = new StringWriter();
                Console.SetError(error);
                Assert.False(SoftSettingXml.Read());
                // The failed load is reported on Console.Error, which is why the writer was
                // swapped in just before.
                Assert.Contains("Failed to load SoftSetting", error.ToString());

                Assert.True(SoftSettingXml.Delete());
                Assert.False(File.Exists(file));
            }
            finally
            {
                Console.SetError(oldError);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                Directory.Delete(home, true);
            }
        }

        /// <summary>
        /// One cable with a single projector wire, a projector aux entry numbered 1 and a receiver
        /// aux entry numbered 2; it has no receiver wires.
        /// </summary>
        const string Cable1 = "<cableSetting><no>1</no><name>C1</name><projectorAxis>4</projectorAxis>" +
            "<receiverAxis>8</receiverAxis><projectorLamp>1</projectorLamp><receiverLamp>2</receiverLamp>" +
            "<polarity>3</polarity><synchro>0</synchro><mutingEnabled>1</mutingEnabled>" +
            "<interLockEnabled>0</interLockEnabled><edmEnabled>true</edmEnabled><description>d</description>" +
            "<projectorWire><pinNo>1</pinNo><colorName>Brown</colorName><color1>#A52A2A</color1><color2>#A52A2A</color2>" +
            "<functionCode>9</functionCode><functionName>Interlock</functionName><functionVisible>01</functionVisible></projectorWire>" +
            "<projectorAssist><no>1</no><name>P-AUX1</name></projectorAssist>" +
            "<receiverAssist><no>2</no><name>R-AUX2</name></receiverAssist></cableSetting>";

        [Fact]
        public void CableCatalogueGivesGroupsSettingsAndAuxNames()
        {
            WriteDataFile("cableSetting.xml", "<cableData><cableGroups><cableGroup><name>Standard</name>" +
                "<cableIdList>1,2</cableIdList></cableGroup></cableGroups>" + Cable1 + "</cableData>");
            Assert.True(CableSettingXml.Read());

            CableGroup group = Assert.Single(CableSettingXml.CableGroups);
            Assert.Equal("Standard", group.Name);
            Assert.Equal(new[] { 1, 2 }, group.CableIds);

            CableSetting cable = CableSettingXml.GetCableSettingOf(1);
            Assert.Equal("C1", cable.Name);
            Assert.Equal(8, cable.ReceiverCableCoreNum);
            // The polarity value 3 maps to CableSelect.
            Assert.Equal(CableSetting.OutputPolaritySet.CableSelect, cable.Polarity);
            Assert.True(cable.MutingEnabled);
            Assert.False(cable.InterLockEnabled);
            // Only "1" counts as true for the flags: mutingEnabled "1" is true, while edmEnabled
            // "true" reads as false.
            Assert.False(cable.EdmEnabled);
            WireSetting wire = Assert.Single(cable.ProjectorWireSettings);
            Assert.Equal(9, wire.FunctionCode);
            // functionVisible "01" reads as true.
            Assert.True(wire.FunctionVisible);
            Assert.Empty(cable.ReceiverWireSettings);
            // Each lookup returns a new object, so callers can change the result without touching
            // the catalogue.
            Assert.NotSame(cable, CableSettingXml.GetCableSettingOf(1));
            Assert.Null(CableSettingXml.GetCableSettingOf(5));

            var info = new CableInfo(1, 2, 1);
            Assert.Equal("C1", info.CableSetting.Name);
            Assert.Equal("P-AUX1", info.ProjectorAuxName);
            Assert.Equal("R-AUX2", info.ReceiverAuxName);
            // Aux numbers that match no assist entry give an empty name rather than null.
            Assert.Equal(string.Empty, new CableInfo(1, 3, 3).ProjectorAuxName);
        }

        [Fact]
        public void CableCatalogueWithoutARequiredValueIsRefused()
        {
            // The same cable with its description removed; Read then returns false, so description
            // is a required value.
            WriteDataFile("cableSetting.xml", "<cableData><cableGroups/>" +
                Cable1.Replace("<description>d</description>", string.Empty) + "</cableData>");
            Assert.False(CableSettingXml.Read());
        }

        [Fact]
        public void ModelCatalogueFindsSeriesAndPitchType()
        {
            WriteDataFile("config.xml", "<configData><series><seriesName>S1</seriesName>" +
                "<detail><pitchType>F</pitchType><pitch>10</pitch><beamAxis>8</beamAxis><beamAxis>16</beamAxis></detail>" +
                "<detail><pitchType>H</pitchType><pitch>20</pitch><beamAxis>12</beamAxis></detail>" +
                "</series></configData>");
            Assert.True(LightCurtainModelXml.Read());

            LightCurtainModel model = LightCurtainModelXml.GetLightCurtainModel("S1", "F");
            Assert.Equal(10, model.PitchLength);
            // Repeated beamAxis elements in one detail are collected in order into BeamCountList.
            Assert.Equal(new[] { 8, 16 }, model.BeamCountList);
            model = LightCurtainModelXml.GetLightCurtainModel("S1", "H");
            Assert.Equal(20, model.PitchLength);
            Assert.Equal(new[] { 12 }, model.BeamCountList);
            // Lookups match both the series name and the pitch type; if either has no match, the
            // result is null.
            Assert.Null(LightCurtainModelXml.GetLightCurtainModel("S1", "A"));
            Assert.Null(LightCurtainModelXml.GetLightCurtainModel("S2", "F"));
        }

        [Fact]
        public void ErrorMasterFindsCodesPerSideAndFallsBackToOtherData()
        {
            WriteDataFile("errorMaster.xml", "<errorMaster><projector>" +
                "<error><code>10</code><displayCode>E10</displayCode><content>Blocked</content>" +
                "<detail><cause>c1</cause><how>h1</how></detail><detail><cause>c2</cause><how>h2</how></detail></error>" +
                "<otherData><displayCode>E--</displayCode><content>Unknown</content></otherData>" +
                "</projector><receiver>" +
                "<error><code>20</code><displayCode>R20</displayCode><content>Receiver</content></error>" +
                "<otherData><displayCode>R--</displayCode><content>Unknown receiver</content></otherData>" +
                "</receiver></errorMaster>");
            Assert.True(ErrorMasterXml.Read());

            // "toko" looks in the projector section, and "juko" in the receiver section below.
            ErrorMaster error = ErrorMasterXml.GetData("10", "toko");
            Assert.Equal(10, error.Code);
            Assert.Equal("E10", error.DisplayCode);
            Assert.Equal("Blocked", error.Content);
            // The detail elements become a list in file order.
            Assert.Equal(2, error.Details.Count);
            Assert.Equal("c2", error.Details[1].Cause);
            Assert.Equal("h2", error.Details[1].How);
            Assert.Equal("R20", ErrorMasterXml.GetData("20", "juko").DisplayCode);

            error = ErrorMasterXml.GetData("10", "juko");
            // A code with no entry on the chosen side falls back to that side's otherData, with
            // Code 0.
            Assert.Equal(0, error.Code);
            Assert.Equal("R--", error.DisplayCode);
            Assert.Equal("E--", ErrorMasterXml.GetData("99", "toko").DisplayCode);
            // A side name other than "toko" or "juko" gives null.
            Assert.Null(ErrorMasterXml.GetData("10", "both"));
        }
    }
}
