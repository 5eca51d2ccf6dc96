/*
 * Checks the shared helpers in Common.Util and Common.Lock by calling them directly and asserting
 * on their results. The LockObject test uses events and thread joins to show that all LockObject
 * instances share one lock, which is released only by the thread that took it. Tests that depend
 * on culture change the thread culture inside a CultureScope, or save and restore it in a finally
 * block, so that later tests start from the same state. The PathUtil and TextWriter tests create
 * real files and folders and delete them afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Common.Lock;
using Common.Util;
using Xunit;

namespace Common.Tests
{
    /// <summary>Sets the thread's culture for the test and puts the old one back.</summary>
    sealed class CultureScope : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so this holds the culture in
        /// force before the scope changed it.
        /// </summary>
        readonly CultureInfo old = Thread.CurrentThread.CurrentCulture;

        public CultureScope(string name)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = old;
        }
    }

    public class UtilTests
    {
        [Fact]
        public void LockObjectLetsOneThreadAtATimeThroughItsUsingBlock()
        {
            // Set by the first thread once it is inside the lock, so the second thread starts only
            // while the lock is held.
            var entered = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var first = new Thread(() =>
            {
                using (new LockObject())
                {
                    entered.Set();
                    release.Wait();
                }
            });
            first.Start();
            entered.Wait();

            // Written on the second thread and read here only after Join, which makes the write
            // visible.
            bool secondInside = false;
            var second = new Thread(() =>
            {
                using (var inner = new LockObject())
                {
                    secondInside = true;
                    // A second Dispose must not exit the monitor again.
                    inner.Dispose();
                    // With the using block this makes three Dispose calls in all; the later
                    // asserts and the later thread would hang if the extra calls broke the lock.
                    inner.Dispose();
                }
            });
            second.Start();
            // Two separate LockObject instances still block each other, which shows they share one
            // lock; 200 ms without finishing counts as blocked.
            Assert.False(second.Join(200));
            Assert.False(secondInside);

            // Releasing the first thread lets it leave its using block, which frees the lock for
            // the second.
            release.Set();
            Assert.True(second.Join(2000));
            Assert.True(secondInside);
            first.Join();

            // A Dispose on a thread that did not enter fails openly; the entering thread still
            // releases the lock.
            var held = new LockObject();
            Exception refused = null;
            var other = new Thread(() =>
            {
                try { held.Dispose(); }
                catch (Exception e) { refused = e; }
            });
            other.Start();
            other.Join();
            // Monitor.Exit on a thread that does not own the lock throws
            // SynchronizationLockException, and the test expects that exception to reach the
            // caller.
            Assert.IsType<SynchronizationLockException>(refused);
            held.Dispose();
            // Proves the lock is free again: this thread could not finish within the timeout if
            // held.Dispose had not released it.
            var later = new Thread(() => { using (new LockObject()) { } });
            later.Start();
            Assert.True(later.Join(2000));
        }

        [Fact]
        public void ConvertUtilRoundTripsTextAndNumbers()
        {
            byte[] text = ConvertUtil.StrToByte("ABあ");
            // In UTF-8 "A" and "B" take one byte each and "あ" takes three, so 1 + 1 + 3 = 5.
            Assert.Equal(5, text.Length);
            Assert.Equal("ABあ", ConvertUtil.ByteToStr(text, 0, text.Length));
            // A size larger than the text pads the rest with zero bytes.
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43, 0, 0 }, ConvertUtil.StrToByte("ABC", 5));
            // Decoding stops at the first zero byte, so the 0x43 after it is never read.
            Assert.Equal("AB", ConvertUtil.ByteToStr(new byte[] { 0x41, 0x42, 0, 0x43 }, 0, 4));
            // A single byte gives lower-case hex, but a byte array gives upper-case; true puts a
            // space between bytes.
            Assert.Equal("0a", ConvertUtil.ByteToHexStr((byte)0x0A));
            Assert.Equal("0AFF", ConvertUtil.ByteToHexStr(new byte[] { 0x0A, 0xFF }));
            Assert.Equal("0A FF", ConvertUtil.ByteToHexStr(new byte[] { 0x0A, 0xFF }, true));

            byte[] word = ConvertUtil.Uint16ToByte(0x1234, 4);
            // Little-endian: low byte 0x34 first, then 0x12, then zero padding up to the size of
            // 4.
            Assert.Equal(new byte[] { 0x34, 0x12, 0, 0 }, word);
            Assert.Equal(0x1234, ConvertUtil.ByteToUInt16(word, 0, 2));
            byte[] dword = ConvertUtil.UInt32ToByte(0xDEADBEEF, 4);
            Assert.Equal(new byte[] { 0xEF, 0xBE, 0xAD, 0xDE }, dword);
            Assert.Equal(0xDEADBEEF, ConvertUtil.ByteToUInt32(dword, 0, 4));

            // 100 / 25.4 = 3.937..., cut to one decimal place gives 3.9.
            Assert.Equal(3.9, ConvertUtil.MillimeterToInch(100));
            // Digits past the first decimal are dropped, not rounded, so 2.78 gives 2.7 and not
            // 2.8.
            Assert.Equal(2.7, ConvertUtil.ToRoundDown(2.78, 1));
        }

        [Fact]
        public void ConvertUtilSizesAndNegativeValues()
        {
            // Too small a size widens, zero takes the bytes needed, and zero itself gives none.
            Assert.Equal(new byte[] { 0x56, 0x34, 0x12 }, ConvertUtil.UInt32ToByte(0x123456, 2));
            // 0x123456 needs three bytes, so both the size of 2 and the size of 0 give three
            // bytes, low byte first.
            Assert.Equal(new byte[] { 0x56, 0x34, 0x12 }, ConvertUtil.UInt32ToByte(0x123456, 0));
            Assert.Empty(ConvertUtil.Uint16ToByte(0, 0));
            // A shorter size truncates the text, a size of 0 or an empty text gives no characters.
            Assert.Equal(new byte[] { 0xE3, 0x81, 0x82, 0xE3 }, ConvertUtil.StrToByte("あい", 4));
            // A null text gives the requested number of zero bytes.
            Assert.Equal(new byte[3], ConvertUtil.StrToByte(null, 3));
            Assert.Equal(string.Empty, ConvertUtil.ByteToStr(new byte[] { 0, 0x41 }, 0, 2));
            // Reading starts at index 1, so 0x12 is the low byte and 0x34 the high byte: 0x3412.
            Assert.Equal(0x3412, ConvertUtil.ByteToUInt16(new byte[] { 0, 0x12, 0x34 }, 1, 2));
            // Negative values round down toward zero.
            Assert.Equal(-2.7, ConvertUtil.ToRoundDown(-2.78, 1));
            // -100 / 25.4 = -3.937..., cut toward zero to -3.9.
            Assert.Equal(-3.9, ConvertUtil.MillimeterToInch(-100));
        }

        [Fact]
        public void CryptoUtilGivesTheSha512DigestInUpperHex()
        {
            Assert.Equal(
                "DDAF35A193617ABACC417349AE20413112E6FA4E89A97EA20A9EEEE64B55D39A" +
                "2192992A274FC1A836BA3C23A3FEEBBD454D4423643CE80E2A9AC94FA54CA49F",
                CryptoUtil.ComputeHash("abc"));
            // A SHA-512 digest is 64 bytes, so even the empty string gives 128 hex characters.
            Assert.Equal(128, CryptoUtil.ComputeHash(string.Empty).Length);
        }

        [Fact]
        public void StringUtilChecksEachFormatType()
        {
            Assert.True(StringUtil.IsFormat("aZ09", FormatType.Aa9));
            Assert.False(StringUtil.IsFormat("a-1", FormatType.Aa9));
            // With one length argument the length must match exactly, so "000" fails for 4.
            Assert.True(StringUtil.IsFormat("0000", FormatType.Num, 4));
            Assert.False(StringUtil.IsFormat("000", FormatType.Num, 4));
            Assert.False(StringUtil.IsFormat("12a", FormatType.Num));
            // With two length arguments the length must fall in that range, here 1 to 3
            // characters.
            Assert.True(StringUtil.IsFormat("ab", FormatType.Aa9, 1, 3));
            Assert.False(StringUtil.IsFormat("abcd", FormatType.Aa9, 1, 3));
            Assert.True(StringUtil.IsFormat("3.25", FormatType.Decimal));
            Assert.True(StringUtil.IsFormat("0", FormatType.Decimal));
            // Decimal refuses a leading zero before another digit and refuses a sign, but a lone
            // "0" passes.
            Assert.False(StringUtil.IsFormat("01", FormatType.Decimal));
            Assert.False(StringUtil.IsFormat("-1", FormatType.Decimal));
            Assert.True(StringUtil.IsFormat("a b~", FormatType.Han));
            // Han accepts half-width printable characters, space and "~" included; a full-width
            // letter or a tab fails.
            Assert.False(StringUtil.IsFormat("ａ", FormatType.Han));
            Assert.False(StringUtil.IsFormat("a\tb", FormatType.Han, 1, 5));
            Assert.True(StringUtil.IsFormat("2024/05", FormatType.YyyyMm));
            // The month needs two digits.
            Assert.False(StringUtil.IsFormat("2024/5", FormatType.YyyyMm));
            Assert.True(StringUtil.IsFormat("2024/05/31", FormatType.YyyyMmDd));
            Assert.False(StringUtil.IsFormat("2024/05", FormatType.YyyyMmDd));
            // A value outside the defined FormatType members gives false.
            Assert.False(StringUtil.IsFormat("1", (FormatType)99));
        }

        [Fact]
        public void StringUtilParsesNarrowsAndCounts()
        {
            string number = "１２３";
            // The ref string is narrowed as part of parsing: full-width digits are parsed and also
            // written back as "123".
            Assert.True(StringUtil.TryParse(ref number, out int value));
            Assert.Equal(123, value);
            Assert.Equal("123", number);

            string bad = "12x";
            Assert.False(StringUtil.TryParse(ref bad, out value));
            // On failure the out value is 0.
            Assert.Equal(0, value);

            // Full-width digits with an ASCII point parse to 1.5.
            string point = "１.５";
            Assert.True(StringUtil.TryParse(ref point, out double real));
            Assert.Equal(1.5, real);

            string text = "ＡＢｃ１";
            Assert.True(StringUtil.StringNarrow(ref text));
            Assert.Equal("ABc1", text);

            // The byte count depends on the thread culture: 3 with the culture the test starts in,
            // 2 under fr-FR.
            Assert.Equal(3, StringUtil.GetByteCount("Aあ"));
            using (new CultureScope("fr-FR"))
            {
                // Under fr-FR the comma is the decimal separator, so "1,5" parses as 1.5.
                string comma = "1,5";
                Assert.True(StringUtil.TryParse(ref comma, out real));
                Assert.Equal(1.5, real);
                Assert.False(StringUtil.TryParse(ref bad, out real));
                Assert.Equal(2, StringUtil.GetByteCount("Aあ"));
            }
        }

        [Fact]
        public void XmlUtilReadsValuesAndDeepCopies()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<r><s>text</s><i>42</i><d>１.５</d><bad>x</bad><empty/></r>");
            XmlElement root = doc.DocumentElement;

            string s = "keep";
            Assert.True(XmlUtil.GetValue(root, "s", ref s));
            Assert.Equal("text", s);
            // An empty element and a missing element both give false and leave the ref value as it
            // was, so s keeps "text".
            Assert.False(XmlUtil.GetValue(root, "empty", ref s));
            Assert.False(XmlUtil.GetValue(root, "missing", ref s));
            Assert.Equal("text", s);

            int i = 0;
            Assert.True(XmlUtil.GetValue(root, "i", ref i));
            Assert.Equal(42, i);
            Assert.False(XmlUtil.GetValue(root, "bad", ref i));

            double d = 0;
            // Full-width digits in the element text are accepted here as well.
            Assert.True(XmlUtil.GetValue(root, "d", ref d));
            Assert.Equal(1.5, d);
            Assert.False(XmlUtil.GetValue(root, "bad", ref d));

            var original = new Xml.Cable.CableGroup("g", new System.Collections.Generic.List<int> { 1, 2 });
            var copy = XmlUtil.DeepCopy(original);
            // The copy has its own list instance with the same contents, so changes to one do not
            // reach the other.
            Assert.NotSame(original.CableIds, copy.CableIds);
            Assert.Equal(original.CableIds, copy.CableIds);
            Assert.Equal("g", copy.Name);
        }

        [Fact]
        public void PathUtilFindsFoldersAndLanguageFiles()
        {
            string file = Path.GetTempFileName();
            string dir = Path.GetDirectoryName(file);
            Assert.Equal(dir, PathUtil.GetDirectoryName(file));
            // A path that is already a folder gives back that folder.
            Assert.Equal(dir, PathUtil.GetDirectoryName(dir));
            // A path that does not exist gives an empty string.
            Assert.Equal(string.Empty, PathUtil.GetDirectoryName(file + ".missing"));
            File.Delete(file);

            // GetFilePath builds on the folder of the running program, so the test builds its
            // files there.
            string programDir = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);
            string baseDir = "PathUtilTest";
            string plain = Path.Combine(programDir, baseDir, "a.txt");
            string german = Path.Combine(programDir, baseDir, "de", "a.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(german));
            File.WriteAllText(german, "de");
            try
            {
                using (new CultureScope("de-DE"))
                {
                    // The culture de-DE picks the "de" language subfolder because a.txt exists
                    // there.
                    Assert.Equal(german, PathUtil.GetFilePath(baseDir, "a.txt"));
                }
                // No language folder for the culture: the plain folder, existing or not.
                using (new CultureScope("ja-JP"))
                {
                    // There is no "ja" subfolder, so the path under the base folder comes back
                    // even though that a.txt does not exist.
                    Assert.Equal(plain, PathUtil.GetFilePath(baseDir, "a.txt"));
                }
            }
            finally
            {
                // Removes the whole test tree, language folder included, even when an assert
                // fails.
                Directory.Delete(Path.Combine(programDir, baseDir), true);
            }
        }

        [Fact]
        public void ResourceUtilFindsStringsByNumberAndOffset()
        {
            Assert.Equal("ミューティングチャート", ResourceUtil.GetString("Common", "Function", 1001));
            Assert.Equal("ブランキング", ResourceUtil.GetString("Common", "Function", 1000, 3));
            // A number with no entry gives null rather than an empty string.
            Assert.Null(ResourceUtil.GetString("Common", "Function", 9));
        }

        [Fact]
        public void TextWriterWritesBufferedLinesAndRefusesUseAfterDispose()
        {
            string path = Path.GetTempFileName();
            var writer = new Util.TextWriter(path);
            Assert.True(writer.FileOpen());
            // The parts of one AddLine go on one line, separated by a tab, as the file read back
            // shows.
            writer.AddLine("a", "b");
            writer.AddLine("c");
            // WriteFile returns the number of buffered lines it wrote.
            Assert.Equal(2, writer.WriteFile());
            writer.Dispose();
            // The file is read only after Dispose, and by then it holds both lines.
            Assert.Equal(new[] { "a\tb", "c" }, File.ReadAllLines(path));

            Assert.Throws<ObjectDisposedException>(() => writer.AddLine("d"));
            Assert.Throws<ObjectDisposedException>(() => writer.WriteFile());
            Assert.Throws<ObjectDisposedException>(() => writer.FileOpen());
            File.Delete(path);

            // The temp file's path is used as a folder, so the target cannot be created; FileOpen
            // returns false instead of throwing.
            Assert.False(new Util.TextWriter(Path.Combine(path, "missing", "x.txt")).FileOpen());
        }

        [Fact]
        public void ThreadUtilAppliesTheChosenCulture()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            CultureInfo oldUi = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // A null CurrentCulture makes SetCurrentCulture leave the thread culture
                // unchanged.
                ThreadUtil.CurrentCulture = null;
                ThreadUtil.SetCurrentCulture();
                Assert.Equal(old, Thread.CurrentThread.CurrentCulture);

                ThreadUtil.CurrentCulture = new CultureInfo("ja-JP");
                ThreadUtil.SetCurrentCulture();
                // Both the culture and the UI culture are set from ThreadUtil.CurrentCulture.
                Assert.Equal("ja-JP", Thread.CurrentThread.CurrentCulture.Name);
                Assert.Equal("ja-JP", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                // Restores both cultures even if an assert fails, so later tests on this thread
                // are not affected.
                Thread.CurrentThread.CurrentCulture = old;
                Thread.CurrentThread.CurrentUICulture = oldUi;
            }
        }

        [Fact]
        public void LightCurtainUtilMapsPitchCodesAndCulture()
        {
            Assert.Equal(5, LightCurtainUtil.GetFirstAxisDistance("F"));
            Assert.Equal(10, LightCurtainUtil.GetFirstAxisDistance("H"));
            Assert.Equal(20, LightCurtainUtil.GetFirstAxisDistance("A"));
            // The codes are case-sensitive: lower-case "f" does not match "F" and gives 1.
            Assert.Equal(1, LightCurtainUtil.GetFirstAxisDistance("f"));
            Assert.Equal(10, LightCurtainUtil.GetPitchSize("F"));
            Assert.Equal(20, LightCurtainUtil.GetPitchSize("H"));
            Assert.Equal(40, LightCurtainUtil.GetPitchSize("A"));
            // A null code also gives 1.
            Assert.Equal(1, LightCurtainUtil.GetPitchSize(null));

            CultureInfo old = ThreadUtil.CurrentCulture;
            ThreadUtil.CurrentCulture = new CultureInfo("en-GB");
            // IsInchVisible follows ThreadUtil.CurrentCulture, not the thread culture: en-GB shows
            // inches and ja-JP does not.
            Assert.True(LightCurtainUtil.IsInchVisible);
            ThreadUtil.CurrentCulture = new CultureInfo("ja-JP");
            Assert.False(LightCurtainUtil.IsInchVisible);
            ThreadUtil.CurrentCulture = old;
        }
    }
}
