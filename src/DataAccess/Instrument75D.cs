/*
 * Reads and writes one instrument model's data over the inherited port: ReadPart sends a part name
 * and turns a fixed-length reply into an InstrumentPartInfo75D, while ReadCurve and WriteCurve
 * move a 251-row, six-column StrengthCurve table. Both curve methods reset the shared
 * CurveColumnNumber to 1 and pass it post-incremented to a base-class helper once per column, so
 * the columns go in order 1 to 6. Each column delegate covers two adjacent rows, and values travel
 * multiplied by HexMultiplier.
 */
using System;
using System.Linq;
using Gartatia.Rebounder.Communication;
using Gartatia.Rebounder.Model;
using Gartatia.Util.Logger;
using System.Windows.Forms;
using Gartatia.Rebounder.UI;
using System.ComponentModel;

namespace Gartatia.Rebounder.DataAccess
{
    public class Instrument75D : Instrument
    {
        public Instrument75D()
        {
            // A stored 7.25 is sent as 725, and a received 725 is read back as 7.25.
            this.HexMultiplier = 100;
            CurveColumnNumber = 1;
            // ReadCurve pads the caller's list to this many rows before any delegate indexes it.
            CurveRowCount = 251;
            CurveColumnCount = 6;

        }


        /// <summary>
        /// Returns a default InstrumentPartInfo75D when the reply is empty or the wrong length, and
        /// null when the parser's result is not an InstrumentPartInfo75D.
        /// </summary>
        public override InstrumentPartInfo ReadPart(string partName)
        {
            InstrumentPartInfo75D part = new InstrumentPartInfo75D();

            string receiveString = string.Empty;
            receiveString = _port.Query(partName);

            // Only a reply of exactly the record length is parsed; any other length goes to the
            // error branch.
            if (!string.IsNullOrEmpty(receiveString) && receiveString.Length == part.Length)
            {
                Logger.Log.Write(Severity.Informational, "Succesfully read measure data from instrument!");

                part = BaseHelper.ParseFixedLengthStringRecursion(receiveString, typeof(InstrumentPartInfo75D)) as InstrumentPartInfo75D;
                // A terminator other than a newline only skips the success log; the parsed part is
                // still returned.
                if (part != null && part.Terminator == "\n")
                {
                    Logger.Log.Write(Severity.Informational, "Succesfully parse measure data!");

                }

            }

            else
            {
                // The caller then receives the freshly built part with its default field values.
                Logger.Log.Write(Severity.Error, "Invalid response data. The Length of response data should be {0}", part.Length);
            }

            return part;
        }

        /// <summary>
        /// Pads the list to CurveRowCount rows so that indexing index + 1 stays in range,
        /// then reads the six curves in column order.
        /// </summary>
        public override BindingList<StrengthCurve> ReadCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            // The counter is a shared field that an earlier ReadCurve or WriteCurve left at 7.
            CurveColumnNumber = 1;
            // Grows the caller's list in place and keeps existing rows; a list that already has
            // 251 rows or more is left as it is.
            if (curves.Count < CurveRowCount)
            {
                for (int i = curves.Count; i < CurveRowCount; i++)
                {
                    curves.Add(new StrengthCurve());
                }
            }

            //expression with 6 lines
            #region Lines

            #region line 1
            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                // Characters 7-10 fill row index and characters 11-14 fill row index + 1, so a
                // reply shorter than 15 characters makes Substring throw
                // ArgumentOutOfRangeException.
                curves[index].Curve1 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve1 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);

            }, CurveColumnNumber++);
            #endregion

            #region line 2
            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve2 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve2 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);

            }, CurveColumnNumber++);
            #endregion

            #region line 3
            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve3 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve3 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);

            }, CurveColumnNumber++);
            #endregion

            #region line 4
            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve4 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve4 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);

            }, CurveColumnNumber++);
            #endregion

            #region line 5
            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve5 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve5 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);

            }, CurveColumnNumber++);
            #endregion

            #region line 6
            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve6 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve6 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);

            }, CurveColumnNumber++);
            #endregion
            #endregion
            return curves.ToBindingList(); ;
        }

        /// <summary>
        /// Sends each curve as pairs of scaled hex rows, returning false when the device did not
        /// take a column; the column counter starts again at the first column.
        /// </summary>
        public override bool WriteCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            // Reset so the first column written is 1, whatever earlier calls left.
            CurveColumnNumber = 1;
            // The &= operator evaluates its right side every time, so all six columns are
            // attempted even after one fails, and any failure leaves the result false.
            bool written = true;
            #region Lines
            #region line 1
            written &= WriteCurve(delegate(int index)
            {
                // The payload is the two scaled values joined together; for example, rows holding
                // 1.5 and 2 give ToHex(150) followed by ToHex(200).
                return ConvertDecimalToHex(curves[index].Curve1) + ConvertDecimalToHex(curves[index + 1].Curve1);
            }, CurveColumnNumber++);
            #endregion

            #region line 2
            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve2) + ConvertDecimalToHex(curves[index + 1].Curve2);
            }, CurveColumnNumber++);
            #endregion

            #region line 3
            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve3) + ConvertDecimalToHex(curves[index + 1].Curve3);
            }, CurveColumnNumber++);
            #endregion

            #region line 4
            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve4) + ConvertDecimalToHex(curves[index + 1].Curve4);
            }, CurveColumnNumber++);
            #endregion

            #region line 5
            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve5) + ConvertDecimalToHex(curves[index + 1].Curve5);
            }, CurveColumnNumber++);
            #endregion

            #region line 6
            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve6) + ConvertDecimalToHex(curves[index + 1].Curve6);
            }, CurveColumnNumber++);
            #endregion

            #endregion
            return written;
        }

        /// <summary>
        /// A null cell is written as zero, and values are scaled by HexMultiplier before conversion.
        /// </summary>
        private string ConvertDecimalToHex(decimal? input)
        {
            // Without this, a null multiplied by HexMultiplier would stay null under lifted
            // decimal arithmetic.
            input = input ?? 0;
            return Instrument.ToHex(input * this.HexMultiplier);

        }
    }
}
