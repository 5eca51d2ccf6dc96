/*
 * Exercises SettingDataXml, which keeps setting data in slots chosen by SettingDataType; these
 * tests use Original and Temp. NewTwoUnitData builds a two-unit Original slot. The tests then
 * write it to a temporary file, read it back into Temp and compare with ==, or edit the slot in
 * place. Other tests write files by hand to show how Read and the two file checks treat edited,
 * malformed and out-of-range input. The assembly attribute turns off parallel runs, because every
 * test goes through the same static SettingDataXml calls and would overwrite another test's slots.
 */
using System.Collections.Generic;
using System.IO;
using Common.Util;
using Common.Xml.LightCurtain;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    public class SettingDataXmlTests
    {
        const SettingDataType Original = SettingDataType.Original;
        const SettingDataType Temp = SettingDataType.Temp;

        /// <summary>Fills the Original slot with two units and default settings for each.</summary>
        static ConfigInfo NewTwoUnitData()
        {
            // Clearing first keeps data left by another test out of the slot.
            SettingDataXml.ClearAllData(Original);
            var config = new ConfigInfo();
            // For the two units, PartNo comes out as "LC-F24" and "LC-H16-01", with 24 and 16
            // beams for a total of 40.
            config.Settings.Add(new ConfigSetting("LC", "F", 24, "00"));
            config.Settings.Add(new ConfigSetting("LC", "H", 16, "01"));
            SettingDataXml.SetConfigInfo(config, Original);
            // These calls come after SetConfigInfo. The editing test shows that each builds one
            // entry per configured unit, with that unit's beam count.
            SettingDataXml.InitializeMutingInfo(Original);
            SettingDataXml.InitializeBlankingInfo(Original);
            SettingDataXml.InitializeLampInfo(Original);
            SettingDataXml.InitializeMonitorInfo(Original);
            return config;
        }

        [Fact]
        public void WrittenFileIsCheckedAndReadBackEqual()
        {
            string path = Path.GetTempFileName();
            ConfigInfo config = NewTwoUnitData();
            SettingDataXml.SetCableInfo(new CableInfo(3, 1, 2), Original);
            // The edit is passed back through SetMutingInfo rather than relying on the returned
            // object being the stored one.
            MutingInfo muting = SettingDataXml.GetMutingInfo(Original);
            // Beams 2 to 5 of the first unit, which has 24 beams.
            muting.Settings[0].AreaAtoB = new List<MutingArea> { new MutingArea(2, 5) };
            SettingDataXml.SetMutingInfo(muting, Original);
            BlankingInfo blanking = SettingDataXml.GetBlankingInfo(Original);
            // A floating area over beams 3 to 6 of the second unit, which has 16 beams.
            blanking.Settings[1].FloatingArea = new List<BlankingArea> { new BlankingArea(3, 6, 1, 1, 3, 0) };
            SettingDataXml.SetInterlockInfo(new InterlockInfo(ConstUtil.TStruct.InterLockJoken.Start, ConstUtil.TStruct.InterLockSet.Manual), Original);

            Assert.True(SettingDataXml.Write(path));
            // A successful Write leaves OriginalModified false even though the slot was just
            // changed through the setters.
            Assert.False(SettingDataXml.OriginalModified);
            Assert.True(SettingDataXml.CheckFile(path));
            // A false result here means no error was found in the unedited file.
            Assert.False(SettingDataXml.CheckDataPassword(path));
            // Reading into Temp keeps Original as it was, so each part can be compared across the
            // two slots.
            Assert.True(SettingDataXml.Read(path, Temp));

            // The header keeps only the file name, without its directory, plus the fixed "SF4D"
            // file character.
            Assert.Equal(Path.GetFileName(path), SettingDataXml.GetHeaderInfo(Temp).FileName);
            Assert.Equal("SF4D", SettingDataXml.GetHeaderInfo(Temp).FileChar);
            // The model types overload == to compare values, so this checks content, not identity.
            Assert.True(SettingDataXml.GetConfigInfo(Temp) == config);
            Assert.True(SettingDataXml.GetCableInfo(Temp) == SettingDataXml.GetCableInfo(Original));
            Assert.True(SettingDataXml.GetMutingInfo(Temp) == SettingDataXml.GetMutingInfo(Original));
            Assert.True(SettingDataXml.GetBlankingInfo(Temp) == SettingDataXml.GetBlankingInfo(Original));
            Assert.True(SettingDataXml.GetLampInfo(Temp) == SettingDataXml.GetLampInfo(Original));
            Assert.True(SettingDataXml.GetMonitorInfo(Temp) == SettingDataXml.GetMonitorInfo(Original));
            Assert.True(SettingDataXml.GetInterlockInfo(Temp) == SettingDataXml.GetInterlockInfo(Original));
            File.Delete(path);
        }

        [Fact]
        public void ChecksCatchAnEditedFileAWrongHeaderAndNoXml()
        {
            string path = Path.GetTempFileName();
            NewTwoUnitData();
            SettingDataXml.Write(path);
            string written = File.ReadAllText(path);

            // Changing one beam count from 24 to 25 leaves the header intact, so CheckFile still
            // passes. CheckDataPassword reports the edit as an error.
            File.WriteAllText(path, written.Replace("<beamAxis>24</beamAxis>", "<beamAxis>25</beamAxis>"));
            Assert.True(SettingDataXml.CheckFile(path));
            Assert.True(SettingDataXml.CheckDataPassword(path));

            // A different fileChar alone is enough to fail CheckFile.
            File.WriteAllText(path, written.Replace("<fileChar>SF4D</fileChar>", "<fileChar>SF4E</fileChar>"));
            Assert.False(SettingDataXml.CheckFile(path));
            // Well-formed XML with no header also fails CheckFile.
            File.WriteAllText(path, "<settingData><lightCurtainInf/></settingData>");
            Assert.False(SettingDataXml.CheckFile(path));
            File.WriteAllText(path, "not xml");
            // Text that is not XML at all is reported as an error by CheckDataPassword rather than
            // passed.
            Assert.True(SettingDataXml.CheckDataPassword(path));
            File.Delete(path);
        }

        [Fact]
        public void ReadKeepsEntriesWithinTheirRanges()
        {
            string path = Path.GetTempFileName();
            string units = string.Empty;
            // Seven units are written, but the test below expects only five after reading.
            for (int i = 0; i < 7; i++)
            {
                units += "<lightCurtain><series>LC</series><pitchType>F</pitchType><beamAxis>8</beamAxis><special>00</special></lightCurtain>";
            }
            // The file holds out-of-range entries on purpose: a blanking area numbered 9, a
            // floating area with settingNo 2, interlock setting 7, lagAllow 75 and a lamp entry
            // with color 9.
            File.WriteAllText(path, "<settingData><header><fileChar>SF4D</fileChar></header>" +
                "<lightCurtainInf><num>7</num>" + units + "</lightCurtainInf>" +
                "<blanking><blankingArea><no>0</no><beamAxis>8</beamAxis><beamBothEnds>0</beamBothEnds><floatingArea>" +
                "<area><startBeamAxis>1</startBeamAxis><endBeamAxis>2</endBeamAxis><settingNo>2</settingNo></area>" +
                "<area><startBeamAxis>4</startBeamAxis><endBeamAxis>5</endBeamAxis><settingNo>1</settingNo><minBeamAxis>1</minBeamAxis><maxBeamAxis>2</maxBeamAxis><mode>1</mode></area>" +
                "</floatingArea></blankingArea><blankingArea><no>9</no><beamAxis>8</beamAxis></blankingArea></blanking>" +
                "<interLock><setting>7</setting><select>2</select></interLock>" +
                "<outsideMonitor><setting>0</setting><lagAllow>75</lagAllow></outsideMonitor>" +
                "<lampSetting><data><projectorData><state>1</state><color>9</color><light>1</light></projectorData>" +
                "<projectorData><state>2</state><color>7</color><light>2</light></projectorData></data></lampSetting>" +
                "</settingData>");
            // Read still reports success; out-of-range entries are dropped or corrected rather
            // than failing the whole file.
            Assert.True(SettingDataXml.Read(path, Temp));

            Assert.Equal(5, SettingDataXml.GetConfigInfo(Temp).Settings.Count);
            // Only the blanking area numbered 0 remains; the one numbered 9 is gone.
            BlankingSetting blanking = Assert.Single(SettingDataXml.GetBlankingInfo(Temp).Settings);
            // Of the two floating areas, only the one with settingNo 1 (beams 4 to 5) is kept.
            BlankingArea floating = Assert.Single(blanking.FloatingArea);
            Assert.Equal(4, floating.StartBeamAxis);
            Assert.Equal(2, floating.MaxBeamAxis);
            InterlockInfo interlock = SettingDataXml.GetInterlockInfo(Temp);
            // The test expects StartRestart and CableSelect, the same pair that the model tests
            // show is equal to new InterlockInfo().
            Assert.Equal(ConstUtil.TStruct.InterLockJoken.StartRestart, interlock.LockJoken);
            Assert.Equal(ConstUtil.TStruct.InterLockSet.CableSelect, interlock.LockSet);
            MonitorInfo monitor = SettingDataXml.GetMonitorInfo(Temp);
            // 75 is clamped to 60, the top of the range that MonitorInfo.CheckSettingData
            // enforces.
            Assert.Equal(60, monitor.LagAllow);
            Assert.Equal(MonitorInfo.EdmSettings.Disable, monitor.EdmSetting);
            LampSetting lamp = Assert.Single(SettingDataXml.GetLampInfo(Temp).Settings);
            // The lamp entry with color 9 is dropped, and the missing receiver section gives an
            // empty list.
            Assert.Equal(new LampDetail(2, 7, 2), Assert.Single(lamp.Projector));
            Assert.Empty(lamp.Receiver);
            File.Delete(path);
        }

        [Fact]
        public void EditingSlotsCopiesInitialisesAndTracksChanges()
        {
            SettingDataXml.ClearAllData(Original);
            Assert.False(SettingDataXml.OriginalModified);
            // After a clear, the status reads SenDoki until it is set.
            Assert.Equal(ConstUtil.TStruct.ConStatus.SenDoki, SettingDataXml.GetConStatus(Original));
            SettingDataXml.SetConStatus(ConstUtil.TStruct.ConStatus.Hikari_Juko, Original);
            Assert.Equal(ConstUtil.TStruct.ConStatus.Hikari_Juko, SettingDataXml.GetConStatus(Original));

            ConfigInfo config = NewTwoUnitData();
            Assert.True(SettingDataXml.OriginalModified);
            // SetConfigInfo stored a copy, so changing the caller's object leaves the slot at 24.
            config.Settings[0].BeamCount = 99;
            Assert.Equal(24, SettingDataXml.GetConfigInfo(Original).Settings[0].BeamCount);

            MutingInfo muting = SettingDataXml.GetMutingInfo(Original);
            Assert.Equal(2, muting.Settings.Count);
            // The default muting area spans the whole unit, here beams 1 to 16 of the second unit.
            Assert.Equal(new MutingArea(1, 16), Assert.Single(muting.Settings[1].AreaAtoB));
            Assert.Equal(new MutingArea(1, 16), Assert.Single(muting.Settings[1].AreaBtoA));
            Assert.Equal(new[] { 24, 16 }, SettingDataXml.GetBlankingInfo(Original).Settings.ConvertAll(s => s.BeamCount));
            Assert.True(SettingDataXml.GetLampInfo(Original).Settings[1] == new LampSetting());
            Assert.True(SettingDataXml.GetMonitorInfo(Original) == new MonitorInfo());

            // Per channel: only that unit returns to its defaults.
            muting.Settings[0].AreaAtoB = new List<MutingArea>();
            muting.Settings[1].AreaAtoB = new List<MutingArea>();
            SettingDataXml.SetMutingInfo(muting, Original);
            // The index is 0-based, so channel 1 is the second unit: only it regains its 1 to 16
            // area, and the first unit stays empty.
            SettingDataXml.InitializeMutingSetting(Original, 1);
            muting = SettingDataXml.GetMutingInfo(Original);
            Assert.Empty(muting.Settings[0].AreaAtoB);
            Assert.Equal(new MutingArea(1, 16), Assert.Single(muting.Settings[1].AreaAtoB));
            SettingDataXml.GetBlankingInfo(Original).Settings[1].UseBothEnds = 1;
            SettingDataXml.InitializeBlankingSetting(Original, 1);
            // Re-initialising the second unit's blanking setting puts UseBothEnds back to 0.
            Assert.Equal(0, SettingDataXml.GetBlankingInfo(Original).Settings[1].UseBothEnds);
            SettingDataXml.GetLampInfo(Original).Settings[0].Projector.Clear();
            SettingDataXml.InitializeLampSetting(Original, 0);
            // Re-initialising channel 0 restores the lamp defaults after the projector list was
            // emptied.
            Assert.True(SettingDataXml.GetLampInfo(Original).Settings[0] == new LampSetting());

            SettingDataXml.CopyAllData(Original, Temp, false);
            Assert.True(SettingDataXml.GetMutingInfo(Temp) == SettingDataXml.GetMutingInfo(Original));
            Assert.True(SettingDataXml.GetConfigInfo(Temp) == SettingDataXml.GetConfigInfo(Original));
            // The copy holds separate objects, so later edits to one slot do not show in the
            // other.
            Assert.NotSame(SettingDataXml.GetBlankingInfo(Temp), SettingDataXml.GetBlankingInfo(Original));
            SettingDataXml.ClearAllData(Original);
            // With true, the copy marks Original modified, even though ClearAllData had just reset
            // the flag.
            SettingDataXml.CopyAllData(Temp, Original, true);
            Assert.True(SettingDataXml.OriginalModified);
            // 24 + 16 = 40, so both units came back from Temp.
            Assert.Equal(40, SettingDataXml.GetConfigInfo(Original).TotalBeamAxis);

            // Deleting channel 0 removes the first unit from every per-unit list, leaving the
            // 16-beam unit.
            SettingDataXml.DeleteChData(0, Original);
            Assert.Equal(16, Assert.Single(SettingDataXml.GetMutingInfo(Original).Settings).BeamCount);
            Assert.Equal(16, Assert.Single(SettingDataXml.GetBlankingInfo(Original).Settings).BeamCount);
            Assert.Single(SettingDataXml.GetLampInfo(Original).Settings);

            SettingDataXml.ClearAllData(Original);
            Assert.False(SettingDataXml.OriginalModified);
            // A final clear leaves an empty unit list and resets the modified flag.
            Assert.Empty(SettingDataXml.GetConfigInfo(Original).Settings);
        }
    }
}
