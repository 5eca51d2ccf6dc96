using System.IO;
using Common.Xml.LightCurtain;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    public class SettingDataXmlTests
    {
        [Fact]
        public void WrittenFileIsCheckedAndReadBackEqual()
        {
            string path = Path.GetTempFileName();
            SettingDataXml.ClearAllData(SettingDataType.Original);
            var config = new ConfigInfo();
            config.Settings.Add(new ConfigSetting("LC", "F", 24, "00"));
            SettingDataXml.SetConfigInfo(config, SettingDataType.Original);
            SettingDataXml.InitializeMutingInfo(SettingDataType.Original);
            SettingDataXml.InitializeBlankingInfo(SettingDataType.Original);
            SettingDataXml.InitializeLampInfo(SettingDataType.Original);
            SettingDataXml.InitializeMonitorInfo(SettingDataType.Original);

            Assert.True(SettingDataXml.Write(path));
            Assert.True(SettingDataXml.CheckFile(path));
            Assert.False(SettingDataXml.CheckDataPassword(path));
            Assert.True(SettingDataXml.Read(path, SettingDataType.Temp));

            Assert.True(SettingDataXml.GetConfigInfo(SettingDataType.Temp) == config);
            Assert.True(SettingDataXml.GetMutingInfo(SettingDataType.Temp) == SettingDataXml.GetMutingInfo(SettingDataType.Original));
            Assert.True(SettingDataXml.GetBlankingInfo(SettingDataType.Temp) == SettingDataXml.GetBlankingInfo(SettingDataType.Original));
            Assert.True(SettingDataXml.GetLampInfo(SettingDataType.Temp) == SettingDataXml.GetLampInfo(SettingDataType.Original));
            Assert.True(SettingDataXml.GetMonitorInfo(SettingDataType.Temp) == SettingDataXml.GetMonitorInfo(SettingDataType.Original));
            Assert.True(SettingDataXml.GetInterlockInfo(SettingDataType.Temp) == SettingDataXml.GetInterlockInfo(SettingDataType.Original));
            Assert.True(SettingDataXml.GetCableInfo(SettingDataType.Temp) == SettingDataXml.GetCableInfo(SettingDataType.Original));
            File.Delete(path);
        }
    }
}
