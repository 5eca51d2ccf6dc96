/*
 * Checks the light-curtain model types alone, without files. It covers how byte flags become
 * 1-based beam areas, and how muting and blanking settings sort, merge and trim their areas when
 * the areas or BeamCount are set. It also checks how the per-beam query methods read those areas
 * back. Further tests cover part numbers and totals, deep copies, value equality with == and !=,
 * the clamp on the monitor lag value, and lamp sorting with order-free lamp comparison.
 */
using System.Collections.Generic;
using Common.Util;
using Common.Xml.LightCurtain;
using Xunit;
using State = Common.Util.ConstUtil.TSettingDataXML.TLampSetting.State;

namespace Common.Tests
{
    public class SettingModelTests
    {
        [Fact]
        public void AreaDataTurnsRunsOfBeamFlagsIntoAreas()
        {
            // Each run of 1s becomes one area with 1-based beam numbers: flags 1,1,0,0,1,0,1 give
            // areas 1-2, 5-5 and 7-7.
            var flags = new byte[] { 1, 1, 0, 0, 1, 0, 1 };
            Assert.Equal(new[] { new MutingArea(1, 2), new MutingArea(5, 5), new MutingArea(7, 7) }, MutingArea.GetAreaData(flags));
            Assert.Equal(7, flags.Length);
            Assert.Equal(new[] { new BlankingArea(1, 1), new BlankingArea(3, 4) }, BlankingArea.GetAreaData(new byte[] { 1, 0, 1, 1 }));
            // With no flag set, there are no areas.
            Assert.Empty(MutingArea.GetAreaData(new byte[] { 0, 0 }));
        }

        [Fact]
        public void MutingSettingMergesTrimsAndMapsItsAreas()
        {
            var setting = new MutingSetting();
            setting.BeamCount = 10;
            // The setter sorts the areas and joins overlapping ones: (2,3) and (3,5) share beam 3
            // and become (2,5), placed before (7,8).
            setting.AreaAtoB = new List<MutingArea> { new MutingArea(7, 8), new MutingArea(2, 3), new MutingArea(3, 5) };
            setting.AreaBtoA = new List<MutingArea> { new MutingArea(9, 10) };
            Assert.Equal(new[] { new MutingArea(2, 5), new MutingArea(7, 8) }, setting.AreaAtoB);
            // After merging, the No values are renumbered by position, starting at 1.
            Assert.Equal(new[] { 1, 2 }, setting.AreaAtoB.ConvertAll(a => a.No));
            // One bool per beam from 1 to 7: beam 1 and beam 6 are outside the areas.
            Assert.Equal(new bool[] { false, true, true, true, true, false, true }, setting.GetMutingAreaAtoB(1, 7));
            byte[] bytes = setting.GetByteData_AreaAtoB();
            // The array is 256 long whatever the beam count. Index i holds beam i+1, so index 0 is
            // beam 1 (0) and indexes 6 and 7 hold beams 7 and 8 (1).
            Assert.Equal(256, bytes.Length);
            Assert.Equal(new byte[] { 0, 1, 1, 1, 1, 0, 1, 1, 0 }, new List<byte>(bytes).GetRange(0, 9));

            // Cutting BeamCount to 7 trims (7,8) to (7,7) and removes the B to A area (9,10)
            // entirely, because it lies past the last beam.
            setting.BeamCount = 7;
            Assert.Equal(new[] { new MutingArea(2, 5), new MutingArea(7, 7) }, setting.AreaAtoB);
            Assert.Empty(setting.AreaBtoA);
            Assert.Equal(new byte[7], new List<byte>(setting.GetByteData_AreaBtoA()).GetRange(0, 7));
            Assert.Equal(new bool[] { false, false }, setting.GetMutingAreaBtoA(6, 7));

            var info = new MutingInfo();
            info.Settings.Add(setting);
            // A to B holds two areas while B to A is empty, so only the BtoA order gives true.
            setting.InputOrder = MutingSetting.InputOrders.BtoA;
            Assert.True(info.EmptyAreaAvailable);
            setting.InputOrder = MutingSetting.InputOrders.AtoB;
            Assert.False(info.EmptyAreaAvailable);
            setting.InputOrder = MutingSetting.InputOrders.Both;
            Assert.False(info.EmptyAreaAvailable);
        }

        [Fact]
        public void BlankingSettingMergesTrimsAndKeepsEndsFree()
        {
            var setting = new BlankingSetting();
            setting.BeamCount = 10;
            // Blanking joins touching areas too: (2,3) and (4,5) have no gap and become (2,5).
            setting.FixBlankingAreaList = new List<BlankingArea> { new BlankingArea(2, 3), new BlankingArea(4, 5), new BlankingArea(8, 9) };
            Assert.Equal(new[] { new BlankingArea(2, 5), new BlankingArea(8, 9) }, setting.FixBlankingAreaList);
            setting.FloatingArea = new List<BlankingArea> { new BlankingArea(1, 3, 1, 1, 2, 1), new BlankingArea(9, 10, 0, 1, 3, 0) };
            Assert.Equal(2, setting.FloatingArea.Count);

            // Both ends may not be blanked: the end beams leave the floating areas, whose settings stay.
            setting.UseBothEnds = 1;
            // With BeamCount 10, (1,3) loses beam 1 and (9,10) loses beam 10, and the other four
            // values of each area are kept.
            Assert.Equal(new[] { new BlankingArea(2, 3, 1, 1, 2, 1), new BlankingArea(9, 9, 0, 1, 3, 0) }, setting.FloatingArea);

            // At 8 beams, the fixed area (8,9) is trimmed to (8,8), and the floating area (9,9) is
            // dropped because it lies past the last beam.
            setting.BeamCount = 8;
            Assert.Equal(new[] { new BlankingArea(2, 5), new BlankingArea(8, 8) }, setting.FixBlankingAreaList);
            Assert.Equal(new[] { new BlankingArea(2, 3, 1, 1, 2, 1) }, setting.FloatingArea);

            Assert.Equal(new[] { false, true, true, true, true, false }, setting.GetFixBlanking(1, 6));
            // Beams 4 to 8 give 1,1,0,0,1: beams 4 and 5 fall in (2,5), and beam 8 falls in (8,8).
            Assert.Equal(new byte[] { 1, 1, 0, 0, 1 }, setting.GetFixBlankingEnabledArray(4, 8));
            // Beams 2 and 3 fall in the floating area (2,3); beam 4 does not.
            Assert.Equal(new[] { true, true, false }, setting.GetFloatingBranking(2, 4));
            // Beams 1 to 4 give 0,1,1,0 against the floating area (2,3).
            Assert.Equal(new byte[] { 0, 1, 1, 0 }, setting.GetFloatingBlankingEnabledArray(0, 1, 4));

            // Copy is deep: changing the copy's area leaves the original at 5, and the two then
            // compare unequal.
            BlankingSetting copy = setting.Copy();
            Assert.True(copy == setting);
            copy.FixBlankingAreaList[0].EndBeamAxis = 3;
            Assert.Equal(5, setting.FixBlankingAreaList[0].EndBeamAxis);
            Assert.True(copy != setting);
        }

        [Fact]
        public void UnitsValuesAndModelEquality()
        {
            var unit = new ConfigSetting("LC", "F", 24, "00");
            // A special of "00" is left out of the part number; any other special is appended, as
            // in "LC-H16-01".
            Assert.Equal("LC-F24", unit.PartNo);
            Assert.Equal("LC-H16-01", new ConfigSetting("LC", "H", 16, "01").PartNo);
            var config = new ConfigInfo();
            Assert.Equal(0, config.TotalBeamAxis);
            config.Settings.Add(unit);
            config.Settings.Add(new ConfigSetting("LC", "H", 16, "01"));
            Assert.Equal(40, config.TotalBeamAxis);

            ConfigInfo copy = config.Copy();
            Assert.True(copy == config && copy.Equals(config) && !(copy != config));
            Assert.Equal(config.Settings[0].ConfigId, copy.Settings[0].ConfigId);
            copy.Settings[1].Special = "00";
            Assert.True(copy != config);
            // The equality operators handle null: a real object never equals null, and two nulls
            // are equal.
            Assert.False(config.Equals(null));
            Assert.False(config == null);
            Assert.True((ConfigInfo)null == null);

            Assert.True(new CableInfo(1, 2, 3).Copy() == new CableInfo(1, 2, 3));
            Assert.True(new CableInfo(1, 2, 3) != new CableInfo(1, 3, 2));
            // The default constructors match these explicit values: StartRestart with CableSelect
            // for the interlock, and Enable with 30 for the monitor.
            Assert.True(new InterlockInfo() == new InterlockInfo(ConstUtil.TStruct.InterLockJoken.StartRestart, ConstUtil.TStruct.InterLockSet.CableSelect));
            Assert.True(new InterlockInfo().Copy() != new InterlockInfo(ConstUtil.TStruct.InterLockJoken.Start, ConstUtil.TStruct.InterLockSet.CableSelect));
            Assert.True(new MonitorInfo().Copy() == new MonitorInfo(MonitorInfo.EdmSettings.Enable, 30));
            Assert.True(new MonitorInfo() != new MonitorInfo(MonitorInfo.EdmSettings.Disable, 30));
            Assert.True(new MutingInfo().Copy() == new MutingInfo());
            Assert.True(new MutingInfo() != new MutingInfo { OverrideTime = 61 });
            Assert.True(new MutingSetting().Copy() != new MutingSetting { MutingMode = MutingSetting.MutingModes.Leave });
            Assert.True(new BlankingInfo().Copy() == new BlankingInfo());
            Assert.True(new MutingArea(1, 2).Copy() == new MutingArea(1, 2));
            Assert.True(new BlankingArea(1, 2).Copy() != new BlankingArea(1, 2, 0, 1, 3, 1));
            Assert.True(new LampDetail(1, 2, 3).Copy() != new LampDetail(1, 2, 1));
            // Areas with the same range but of different types are not equal.
            Assert.False(new MutingArea(1, 2).Equals(new BlankingArea(1, 2)));
        }

        [Fact]
        public void MonitorLagAllowIsClampedIntoItsRange()
        {
            int lag = 75;
            // Values outside 10 to 60 are clamped to the nearer end and the method returns false:
            // 75 becomes 60, and 5 becomes 10. In-range values, including both ends, return true
            // and are left unchanged.
            Assert.False(MonitorInfo.CheckSettingData(ref lag));
            Assert.Equal(60, lag);
            lag = 5;
            Assert.False(MonitorInfo.CheckSettingData(ref lag));
            Assert.Equal(10, lag);
            lag = 60;
            Assert.True(MonitorInfo.CheckSettingData(ref lag));
            lag = 10;
            Assert.True(MonitorInfo.CheckSettingData(ref lag));
            Assert.Equal(10, lag);
        }

        [Fact]
        public void LampsSortIntoDisplayOrderAndCompareInAnyOrder()
        {
            var muting = new LampDetail((int)State.Muting, 1, 1);
            var input2 = new LampDetail((int)State.LampInput2, 2, 1);
            var lockOut = new LampDetail((int)State.LockOut, 3, 2);
            var allIncident = new LampDetail((int)State.AllIncident, 4, 1);
            // The result comes out as input2, lockOut, muting, and the AllIncident entry is left
            // out.
            var sorted = LightCurtainUtil.LampSort(new List<LampDetail> { muting, allIncident, lockOut, input2 });
            Assert.Equal(new[] { input2, lockOut, muting }, sorted);

            var lamp = new LampSetting();
            // A new LampSetting starts with the same two entries, (1,3,1) and (2,1,1), for both
            // projector and receiver.
            Assert.Equal(new[] { new LampDetail(1, 3, 1), new LampDetail(2, 1, 1) }, lamp.Projector);
            Assert.Equal(new[] { new LampDetail(1, 3, 1), new LampDetail(2, 1, 1) }, lamp.Receiver);
            var reversed = new LampSetting(
                new List<LampDetail> { new LampDetail(2, 1, 1), new LampDetail(1, 3, 1) },
                new List<LampDetail> { new LampDetail(2, 1, 1), new LampDetail(1, 3, 1) });
            // Equality ignores list order, but any changed value, such as a Light, makes the
            // settings differ.
            Assert.True(lamp == reversed);
            reversed.Receiver[0].Light = 2;
            Assert.True(lamp != reversed);
            // An empty receiver list differs from the default two-entry list.
            Assert.True(lamp != new LampSetting(new List<LampDetail>(), lamp.Projector));

            var info = new LampInfo();
            info.Settings.Add(lamp);
            LampInfo copy = info.Copy();
            Assert.True(copy == info);
            // Adding a setting to the copy changes only the copy, which then differs from the
            // original.
            copy.Settings.Add(new LampSetting());
            Assert.True(copy != info);
        }
    }
}
