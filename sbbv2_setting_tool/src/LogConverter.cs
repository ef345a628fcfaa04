using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace sbbv2_setting_tool
{
    /// <summary>
    /// Turns a device log file into text. The file is a sequence of records:
    /// 4 bytes little-endian Unix time (UTC seconds), 1 byte length N, N bytes of ASCII text.
    /// </summary>
    class LogConverter
    {
        private const int TimeLen = 4;
        private const int LengthLen = 1;

        private static CsvUtil csv = new CsvUtil();

        /// <summary>
        /// Converts a log file to rows "yyyy/MM/dd HH:mm:ss,text" (local time)
        /// </summary>
        /// <param name="logfile">binary log file</param>
        /// <param name="LogText">the rows, one line each</param>
        /// <param name="outputfilePath">where to save the rows; null saves nothing</param>
        /// <returns>false when the file cannot be read, ends inside a record or cannot be saved</returns>
        public bool convertLogBinaryToText(string logfile, out string LogText, string outputfilePath)
        {
            LogText = string.Empty;
            byte[] data;
            try
            {
                data = File.ReadAllBytes(logfile);
            }
            catch (Exception)
            {
                return false;
            }

            ArrayList rows = new ArrayList();
            int index = 0;
            while (index < data.Length)
            {
                if (index + TimeLen + LengthLen > data.Length) return false;
                long unixTime = BitConverter.ToUInt32(data, index);
                int textLen = data[index + TimeLen];
                index += TimeLen + LengthLen;
                if (index + textLen > data.Length) return false;

                string time = DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
                rows.Add(new string[] { time, Encoding.ASCII.GetString(data, index, textLen) });
                index += textLen;
            }

            if (!string.IsNullOrEmpty(outputfilePath) && !csv.Save(outputfilePath, rows)) return false;

            LogText = string.Join(Environment.NewLine, rows.Cast<string[]>().Select(row => string.Join(",", row)));
            return true;
        }
    }
}
