/*
 * Example of the library: checks a setting-data file, prints its units, muting and blanking areas,
 * and writes it out again when a second path is given.
 * Usage: Sample.exe SETTINGS.xml [OUT.xml]
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Common.ReadOnlyXml.Config;
using Common.Util;
using Common.Xml.LightCurtain;

namespace Sample
{
    /// <summary>
    /// サンプルプログラム
    /// </summary>
    public class Program
    {
        /// <summary>
        /// エントリポイント
        /// </summary>
        /// <param name="args">SETTINGS.xml [OUT.xml]</param>
        /// <returns>終了コード</returns>
        public static int Main(string[] args)
        {
            // With no file path given, the program prints the usage line and exits with code 1
            // before any settings are read.
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: Sample.exe SETTINGS.xml [OUT.xml]");
                return 1;
            }

            // カルチャ設定
            ThreadUtil.CurrentCulture = CultureInfo.CurrentCulture;
            ThreadUtil.SetCurrentCulture();

            // ソフトウェア設定
            SoftConfigXml.Read();
            Console.WriteLine("Mode: " + SoftConfigXml.GetData(SoftConfigXml.SOFT_CONFIG_MODE, ConstUtil.TMode.NORMAL));

            // ファイルチェック（CheckDataPasswordはエラー時にtrue）
            string path = args[0];
            // Because of ||, CheckFile runs only when the password check found no error. The tests
            // show the two checks catch different things: an edited value passes CheckFile but
            // fails CheckDataPassword, while a wrong fileChar header fails CheckFile.
            if (SettingDataXml.CheckDataPassword(path) || !SettingDataXml.CheckFile(path))
            {
                Console.WriteLine("Not a valid setting-data file: " + path);
                return 1;
            }

            // The file is loaded into the Original slot, and every getter below reads from that
            // same slot.
            SettingDataXml.Read(path, SettingDataType.Original);

            ConfigInfo config = SettingDataXml.GetConfigInfo(SettingDataType.Original);
            MutingInfo muting = SettingDataXml.GetMutingInfo(SettingDataType.Original);
            BlankingInfo blanking = SettingDataXml.GetBlankingInfo(SettingDataType.Original);
            // The list is 0-based, but units print from 1: ch 0 prints as "Unit 1".
            for (int ch = 0; ch < config.Settings.Count; ch++)
            {
                Console.WriteLine("Unit {0}: {1}, {2} beams", ch + 1, config.Settings[ch].PartNo, config.Settings[ch].BeamCount);
            }
            // For the tests' two units of 24 and 16 beams, this total is 40.
            Console.WriteLine("Total beams: " + config.TotalBeamAxis);
            Console.WriteLine("Cable: " + SettingDataXml.GetCableInfo(SettingDataType.Original).CableId);

            // The muting and blanking loops each use their own list's Count, not the unit count,
            // so each stays inside its own list.
            for (int ch = 0; ch < muting.Settings.Count; ch++)
            {
                Console.WriteLine("Unit {0} muting A to B: {1}", ch + 1, ToText(muting.Settings[ch].AreaAtoB));
                Console.WriteLine("Unit {0} muting B to A: {1}", ch + 1, ToText(muting.Settings[ch].AreaBtoA));
            }
            for (int ch = 0; ch < blanking.Settings.Count; ch++)
            {
                Console.WriteLine("Unit {0} fixed blanking: {1}", ch + 1, ToText(blanking.Settings[ch].FixBlankingAreaList));
                Console.WriteLine("Unit {0} floating blanking: {1}", ch + 1, ToText(blanking.Settings[ch].FloatingArea));
            }

            // Write takes only a path. In the tests it saves the Original slot and clears
            // OriginalModified.
            if (args.Length > 1)
            {
                if (!SettingDataXml.Write(args[1]))
                {
                    Console.WriteLine("Could not write: " + args[1]);
                    return 1;
                }
                Console.WriteLine("Written: " + args[1]);
            }
            // Exit code 0 is reached only after the checks passed and any requested write
            // succeeded.
            return 0;
        }

        /// <summary>
        /// ミューティング領域の文字列化
        /// </summary>
        private static string ToText(List<MutingArea> areas)
        {
            // Each area becomes "start-end". For example, areas (2,5) and (7,8) give "2-5, 7-8",
            // and an empty list gives "none".
            List<string> text = areas.ConvertAll(a => a.Start + "-" + a.End);
            return text.Count == 0 ? "none" : string.Join(", ", text);
        }

        /// <summary>
        /// ブランキング領域の文字列化
        /// </summary>
        private static string ToText(List<BlankingArea> areas)
        {
            // Uses the same format as the muting overload, but built from the start and end beam
            // axes.
            List<string> text = areas.ConvertAll(a => a.StartBeamAxis + "-" + a.EndBeamAxis);
            return text.Count == 0 ? "none" : string.Join(", ", text);
        }
    }
}
