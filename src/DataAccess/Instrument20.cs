/*
 * Exchanges data with one rebounder model through the inherited _port: reading a settings record,
 * and reading or writing the strength curve table. The constructor fixes the table geometry and
 * the scaling factor, and the other methods rely on both. ReadPart sends a part name as a query,
 * checks the reply length against a fresh InstrumentPartInfo20 and parses it into that record
 * type. ReadCurve and WriteCurve move the table one column at a time. Each hands the base routine
 * (ReadCurveLine or the base WriteCurve overload) a delegate that maps two table rows to or from
 * one message. ConvertDecimalToHex gives the write path the inverse of the read scaling.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Gartatia.Rebounder.UI;
using Gartatia.Rebounder.Model;
using Gartatia.Util.Logger;

namespace Gartatia.Rebounder.DataAccess
{
    /// <summary>
    /// 回弹仪2.0仪器数据操作
    /// </summary>
    public class Instrument20 : Instrument
    {
        /// <summary>
        /// Sets the geometry the curve methods depend on. CurveColumnCount of 19 matches the 19
        /// delegate calls in ReadCurve and WriteCurve. CurveRowCount of 256 is the size ReadCurve
        /// pads the table up to. HexMultiplier of 10 gives device values one implied decimal place.
        /// CurveColumnNumber starts at 1, though WriteCurve resets it itself before each use.
        /// </summary>
        public Instrument20()
        {
            HexMultiplier = 10;
            CurveColumnNumber = 1;
            CurveRowCount = 256;
            CurveColumnCount = 19;
        }

        /// <summary>
        /// 重写从仪器读取检测设定固定格式(设定值)
        /// </summary>
        /// <returns></returns>
        public override InstrumentPartInfo ReadPart(string partName)
        {
            // The fresh record does two jobs. Its Length gives the exact reply length to expect.
            // It is also what the caller receives when the reply is empty or the wrong size, so
            // that path returns a default record rather than null.
            InstrumentPartInfo20 instrumentPartInfo = new InstrumentPartInfo20();
            string response = _port.Query(partName);

            // The length must match exactly. A reply one character short or long is rejected as a
            // whole, so only replies of the record's own size reach the parser.
            if (!string.IsNullOrEmpty(response) && response.Length == instrumentPartInfo.Length)
            {
                Logger.Log.Write(Severity.Debug, "Succesfully read measure data from instrument!");
                //节点分割
                instrumentPartInfo = (InstrumentPartInfo20)BaseHelper.ParseFixedLengthStringRecursion(response, typeof(InstrumentPartInfo20));
                // The parse result replaces the default record, so a null from the parser is
                // returned as null. The terminator test only decides whether the success message
                // is logged; the parsed record is returned either way.
                if (instrumentPartInfo != null && instrumentPartInfo.Terminator == "\n")
                {
                    Logger.Log.Write(Severity.Debug, "Succesfully parse measure data!");
                }
            }
            else
            {
                // On this path the record created at the top is returned unchanged, with no fields
                // taken from the reply.
                Logger.Log.Write(Severity.Error, "Invalid response data. The Length of response data should be {0}", instrumentPartInfo.Length);
            }
            return instrumentPartInfo;
        }

        /// <summary>
        /// 读取回弹曲线
        /// </summary>
        /// <param name="curves"></param>
        /// <returns></returns>
        public override BindingList<StrengthCurve> ReadCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            // This is a local counter. Each call below receives its current value and then
            // increments it, so the columns get numbers 1 through 19 in order. Unlike WriteCurve,
            // ReadCurve leaves the CurveColumnNumber property untouched.
            int columnNumber = 1;
            // The table is padded to CurveRowCount rows first, because the delegates index
            // curves[index + 1] directly and would go out of range on a shorter list. Rows
            // already present are kept and only overwritten column by column.
            if (curves.Count < CurveRowCount)
            {
                for (int i = curves.Count; i < CurveRowCount; i++)
                {
                    // Added rows are new StrengthCurve objects. Any column that is not filled in
                    // later keeps whatever StrengthCurve holds by default.
                    curves.Add(new StrengthCurve());
                }
            }
            //曲线第1列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
             {
                 // Each reply carries two table rows: the four-character field at offset 7 is row
                 // index and the one at offset 11 is the next row. Dividing by HexMultiplier
                 // undoes the device scaling, so a raw 235 becomes 23.5.
                 curves[index].Curve1 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                 // Because of the index + 1 write, index may be at most CurveRowCount - 2, which
                 // is 254 with 256 rows. For example, index 0 fills rows 0 and 1, and index 254
                 // fills rows 254 and 255.
                 curves[index + 1].Curve1 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
             }), columnNumber++);
            //曲线第2列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                // Same two-field layout as column 1; only the target property differs. Each later
                // column repeats this pattern with its own property and the next column number.
                curves[index].Curve2 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve2 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第3列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve3 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve3 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第4列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve4 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve4 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第5列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve5 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve5 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第6列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve6 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve6 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第7列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve7 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve7 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第8列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve8 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve8 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第9列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve9 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve9 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第10列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve10 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve10 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第11列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve11 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve11 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第12列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve12 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve12 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第13列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve13 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve13 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第14列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve14 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve14 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第15列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve15 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve15 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第16列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve16 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve16 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第17列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve17 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve17 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第18列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve18 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve18 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            //曲线第19列
            ReadCurveLine(new ReadCurveDelegate(delegate(int index, string receiveMessage)
            {
                curves[index].Curve19 = ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve19 = ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }), columnNumber++);
            // The rows in curves were filled in place above. The value handed back is built from
            // that same list by UIHelper.ToBindingList.
            return UIHelper.ToBindingList<StrengthCurve>(curves);
        }

        /// <summary>
        /// 写入回弹曲线
        /// </summary>
        /// <param name="curves"></param>
        /// <returns></returns>
        public override bool WriteCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            // The column counter here is the CurveColumnNumber property, not a local. It is reset
            // so that every call starts at column 1, and it is left at 20 when the method ends.
            CurveColumnNumber = 1;
            // Starts true and is combined with each column's result. Because &= on bool always
            // evaluates its right side, all 19 columns are still sent after one fails. A single
            // failure is enough to make the final result false.
            bool written = true;
            //写入曲线第1列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                // Builds one outgoing message body from rows index and index + 1, in the same
                // order ReadCurve unpacks them. For example, a row holding 23.5 followed by one
                // holding 30 becomes ToHex(235) followed by ToHex(300). Unlike ReadCurve, nothing
                // here pads the list, so curves must already hold a row at index + 1 for every
                // index the base routine passes.
                return ConvertDecimalToHex(curves[index].Curve1) + ConvertDecimalToHex(curves[index + 1].Curve1);
            }), CurveColumnNumber++);
            //写入曲线第2列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                // Same two-row pattern as column 1. Each later column repeats it with its own
                // property and the next value of CurveColumnNumber.
                return ConvertDecimalToHex(curves[index].Curve2) + ConvertDecimalToHex(curves[index + 1].Curve2);
            }), CurveColumnNumber++);
            //写入曲线第3列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve3) + ConvertDecimalToHex(curves[index + 1].Curve3);
            }), CurveColumnNumber++);
            //写入曲线第4列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve4) + ConvertDecimalToHex(curves[index + 1].Curve4);
            }), CurveColumnNumber++);
            //写入曲线第5列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve5) + ConvertDecimalToHex(curves[index + 1].Curve5);
            }), CurveColumnNumber++);
            //写入曲线第6列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve6) + ConvertDecimalToHex(curves[index + 1].Curve6);
            }), CurveColumnNumber++);
            //写入曲线第7列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve7) + ConvertDecimalToHex(curves[index + 1].Curve7);
            }), CurveColumnNumber++);
            //写入曲线第8列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve8) + ConvertDecimalToHex(curves[index + 1].Curve8);
            }), CurveColumnNumber++);
            //写入曲线第9列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve9) + ConvertDecimalToHex(curves[index + 1].Curve9);
            }), CurveColumnNumber++);
            //写入曲线第10列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve10) + ConvertDecimalToHex(curves[index + 1].Curve10);
            }), CurveColumnNumber++);
            //写入曲线第11列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve11) + ConvertDecimalToHex(curves[index + 1].Curve11);
            }), CurveColumnNumber++);
            //写入曲线第12列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve12) + ConvertDecimalToHex(curves[index + 1].Curve12);
            }), CurveColumnNumber++);
            //写入曲线第13列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve13) + ConvertDecimalToHex(curves[index + 1].Curve13);
            }), CurveColumnNumber++);
            //写入曲线第14列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve14) + ConvertDecimalToHex(curves[index + 1].Curve14);
            }), CurveColumnNumber++);
            //写入曲线第15列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve15) + ConvertDecimalToHex(curves[index + 1].Curve15);
            }), CurveColumnNumber++);
            //写入曲线第16列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve16) + ConvertDecimalToHex(curves[index + 1].Curve16);
            }), CurveColumnNumber++);
            //写入曲线第17列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve17) + ConvertDecimalToHex(curves[index + 1].Curve17);
            }), CurveColumnNumber++);
            //写入曲线第18列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve18) + ConvertDecimalToHex(curves[index + 1].Curve18);
            }), CurveColumnNumber++);
            //写入曲线第19列
            written &= WriteCurve(new WriteCurveDelegate(delegate(int index)
            {
                // This is the last of the 19 columns. After it, CurveColumnNumber holds 20, one
                // past the last column number sent.
                return ConvertDecimalToHex(curves[index].Curve19) + ConvertDecimalToHex(curves[index + 1].Curve19);
            }), CurveColumnNumber++);

            // False when the device did not take one of the columns.
            return written;
        }

        /// <summary>
        /// Used only by the WriteCurve delegates, to turn one table cell into its transmitted text.
        /// </summary>
        private string ConvertDecimalToHex(decimal? input)
        {
            // An empty cell is sent as zero rather than skipped, so every message still carries
            // both of its fields. A null in row index + 1, for instance, is written as ToHex(0)
            // after the value for row index.
            if (input == null)
            {
                input = 0;
            }

            // The value is scaled by HexMultiplier before conversion, so 23.5 goes to ToHex as 235.
            // This mirrors the division in ReadCurve.
            return ToHex(input.Value * HexMultiplier);
        }
    }
}
