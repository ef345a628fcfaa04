/*
 * Reads and writes comma-separated text files, holding each row as a string array inside an
 * ArrayList. ReadCsv splits lines at commas and requires every row to have the column count of the
 * first data row. Save writes rows back and can quote fields through AddColumns, which checks each
 * field with NeedEncloseDoubleQuotes and escapes it with EncloseDoubleQuotes. The Add helpers
 * append a header row or a blank row in the string-array shape that Save expects when RowsAsArray
 * is true. Both file methods catch every exception and report failure only through a false return.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Linq;

namespace sbbv2_setting_tool {
    class CsvUtil {
        /// <summary>
        /// csvファイルを読み込む
        /// </summary>
        /// <param name="InputPath">csvファイルパス</param>
        /// <param name="objArray">リストデータ</param>
        /// <param name="Passheaders">最初行読み込むかどうか</param>
        /// <returns>戻り値[true=正常、false=異常]</returns>
        public bool ReadCsv(string InputPath, out ArrayList objArray, bool Passheaders = true, String EncodingStr = "UTF-8") {

            // Assigned before the try so the out parameter is set on every path; on failure it
            // keeps the rows read before the error.
            objArray = new ArrayList();

            char[] delimiter = new char[] { ',' };

            int sizeOfData = 0;
            int colCnt = 0;

            try {
                using (StreamReader sr = new StreamReader(InputPath, Encoding.GetEncoding(EncodingStr))) {
                    // The header is skipped only on the first pass, so exactly one line is dropped
                    // when Passheaders is true.
                    bool isFirst = true;
                    while (!sr.EndOfStream) {
                        if (isFirst) {
                            if (Passheaders == true) {
                                //headers
                                sr.ReadLine();
                            }
                        }
                        // Splits at every comma without looking at quotes, so a quoted field that
                        // contains a comma becomes several columns.
                        string[] row = sr.ReadLine().Split(delimiter);
                        sizeOfData = row.Length;

                        if (isFirst) {
                            colCnt = sizeOfData;
                            isFirst = false;
                        }

                        // For example, if the first data row has 3 columns and a later one has 4,
                        // the exception is caught below and the method returns false.
                        if (sizeOfData != colCnt) {
                            throw new Exception("col size is not equal");
                        }
                        objArray.Add(row);
                        colCnt = sizeOfData;
                    }
                    return true;
                }
            } catch (Exception) { 
            }
            return false;
        }

        /// <summary>
        /// CSVファイルへ書き出し
        /// </summary>
        /// <param name="OutputPath">CSV保存パス</param>
        /// <param name="objArray">出力データ</param>
        /// <param name="RowsAsArray">RowsAsArrayに、出力するCSVの列数分、objArrayに入ったデータを(,区切りで)入れたとき、true [false=未確認]</param>
        /// <param name="append">true[最終行としてデータを追記], false[上書き]</param>
        /// <param name="headers">header指定: カンマ区切りで指定</param>
        /// <returns>戻り値[true=正常、false=異常]</returns>
        public bool Save(string OutputPath, ArrayList objArray, bool RowsAsArray=true, bool append=false, bool stringWithQuotes=false, string headers=null, String EncodingStr = "UTF-8") {

            try {
                // With append true, the headers line is written after the existing content, not at
                // the top of the file.
                using (StreamWriter sw = new StreamWriter(OutputPath, append, Encoding.GetEncoding(EncodingStr))) {
                    if (!string.IsNullOrEmpty(headers)) {
                        sw.WriteLine(headers);
                    }

                    string BufString = string.Empty;

                    // When true, each element must be a string[]; otherwise each must be a single
                    // string already joined with commas. A failed cast is caught and gives a false
                    // return.
                    if (RowsAsArray == true) {
                        foreach (string[] objRow in objArray) {
                            if (stringWithQuotes) {
                                BufString = AddColumns(objRow);
                            } else {
                                BufString = string.Join(",", objRow);
                            }
                            sw.WriteLine(BufString);
                        }
                        return true;

                    } else {
                        foreach (string objRow in objArray) {
                            if (stringWithQuotes)
                                BufString = AddColumns(objRow.Split(','));
                            else
                                BufString = objRow;
                            sw.WriteLine(BufString);
                        }
                        return true;
                    }
                }
            } catch (Exception) {
            }
            return false;
        }

        public void AddHeaders(ref ArrayList data, string headers) {
            string[] headerArray = headers.Split(',');
            data.Add(headerArray);
        }

        /// <summary>
        /// Appends one row of dataColCnt empty strings; for dataColCnt 3, Save writes it as ",,".
        /// </summary>
        public void AddEmptyLineCol(ref ArrayList data, int dataColCnt) {
            string[] emptyRow = Enumerable.Repeat("", dataColCnt).ToArray();
            data.Add(emptyRow);
        }
        public bool AddEmptyLine(ref ArrayList data) {
            if(data.Count == 0) {
                return false;
            }
            // The blank row copies the column count of the last row so it matches the rows before
            // it; an empty list has no row to copy from, so the method returns false above.
            int dataColCnt = ((string[])data[data.Count - 1]).Length;
            string[] emptyRow = Enumerable.Repeat("", dataColCnt).ToArray();
            data.Add(emptyRow);
            return true;
        }

        private string AddColumns(string[] ColumnList) {
            string BufString = string.Empty;

            // Joins the fields with commas after quoting, with no comma after the last field.
            for (int idx = ColumnList.GetLowerBound(0); idx <= ColumnList.GetUpperBound(0); idx++) {
                string tempField = EncloseDoubleQuotesIfNeed(ColumnList[idx]);
                BufString += tempField;
                if (idx != ColumnList.GetUpperBound(0)) {
                    BufString += ",";
                }
            }
            return BufString;
        }

        private string EncloseDoubleQuotesIfNeed(string field) {
            if (NeedEncloseDoubleQuotes(field)) {
                return EncloseDoubleQuotes(field);
            }

            return field;
        }

        /// <summary>
        /// Doubles each embedded quote before wrapping the field, so a"b is written as "a""b".
        /// </summary>
        private string EncloseDoubleQuotes(string field) {
            if (field.IndexOf('"') > -1) {
                field = field.Replace("\"", "\"\"");
            }

            return "\"" + field + "\"";
        }
        /// <summary>
        /// Quotes a field that holds a quote, comma, CR or LF, or that starts or ends with a space
        /// or tab, so those characters are kept when the file is read back.
        /// </summary>
        private bool NeedEncloseDoubleQuotes(string field) {

            return field.IndexOf('"') > -1
                || field.IndexOf(',') > -1
                || field.IndexOf('\r') > -1
                || field.IndexOf('\n') > -1
                || field.StartsWith(" ")
                || field.StartsWith("\t")
                || field.EndsWith(" ")
                || field.EndsWith("\t");
        }

    }
}
