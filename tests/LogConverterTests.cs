/*
 * Checks that LogConverter turns a binary log of records into text lines and a saved file. Record
 * builds one record as four bytes of seconds since the Unix epoch, one length byte and the ASCII
 * text. Local formats the expected time in local time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using sbbv2_setting_tool;
using Xunit;

namespace Tests
{
    public class LogConverterTests
    {
        private static byte[] Record(DateTime utc, string text)
        {
            // The uint cast drops fractional seconds, and BitConverter writes the seconds in the
            // machine's byte order. The length byte holds texts of up to 255 characters.
            uint unixTime = (uint)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            return BitConverter.GetBytes(unixTime).Concat(new[] { (byte)text.Length }).Concat(Encoding.ASCII.GetBytes(text)).ToArray();
        }

        private static string Local(DateTime utc)
        {
            // Invariant culture keeps the slash and colon separators, whatever separators the
            // current culture uses.
            return utc.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void ConvertsRecordsToLinesAndSavesTheSameText()
        {
            var first = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            var second = new DateTime(2024, 12, 31, 23, 59, 59, DateTimeKind.Utc);
            string logfile = Path.GetTempFileName();
            string output = Path.GetTempFileName();
            File.WriteAllBytes(logfile, Record(first, "power on").Concat(Record(second, "wifi connected")).ToArray());

            Assert.True(new LogConverter().convertLogBinaryToText(logfile, out string text, output));
            Assert.Equal(Local(first) + ",power on" + Environment.NewLine + Local(second) + ",wifi connected", text);
            // The saved file is expected to hold the returned text plus one trailing newline.
            Assert.Equal(text + Environment.NewLine, File.ReadAllText(output));
            File.Delete(logfile);
            File.Delete(output);
        }

        [Fact]
        public void TruncatedFileFails()
        {
            string logfile = Path.GetTempFileName();
            byte[] record = Record(DateTime.UtcNow, "power on");
            // Dropping the last byte leaves the record one byte shorter than its length byte
            // announces.
            File.WriteAllBytes(logfile, record.Take(record.Length - 1).ToArray());

            Assert.False(new LogConverter().convertLogBinaryToText(logfile, out string text, null));
            File.Delete(logfile);
        }
    }
}
