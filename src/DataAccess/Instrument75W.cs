/*
 * Handles a second instrument model with the same exchange shape as its sibling: a part query
 * parsed into a fixed-length InstrumentPartInfo75W, and six curve columns of 251 rows moved
 * through base-class helpers. The inherited CurveColumnNumber is the shared state that links the
 * curve calls; each method sets it to 1 and post-increments it per column, so the device sees
 * columns 1 through 6 in that order. Reads divide reply values by HexMultiplier and writes
 * multiply by it, keeping the two directions symmetric.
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
    /// <summary>
    /// Overrides part reading and curve transfer with this model's record type, scale and table
    /// size.
    /// </summary>
    public class Instrument75W : Instrument
    {
        public Instrument75W()
        {
            // A scale of 100 keeps two decimals; for example, 0.05 is exchanged as 5.
            this.HexMultiplier = 100;
            CurveColumnNumber = 1;
            CurveRowCount = 251;
            CurveColumnCount = 6;

        }


        /// <summary>
        /// Returns a default InstrumentPartInfo75W on an empty or wrong-length reply, the parsed
        /// record on success, or null if the parser returns something other than an
        /// InstrumentPartInfo75W.
        /// </summary>
        public override InstrumentPartInfo ReadPart(string partName)
        {
            InstrumentPartInfo75W part = new InstrumentPartInfo75W();

            string receiveString = string.Empty;
            receiveString = _port.Query(partName);

            // IsNullOrEmpty is checked first, so a null reply never reaches Length.
            if (!string.IsNullOrEmpty(receiveString) && receiveString.Length == part.Length)
            {
                Logger.Log.Write(Severity.Informational, "Succesfully read measure data from instrument!");

                // The 'as' cast yields null rather than throwing when the parsed object is of
                // another type, and that null replaces the default part.
                part = BaseHelper.ParseFixedLengthStringRecursion(receiveString, typeof(InstrumentPartInfo75W)) as InstrumentPartInfo75W;
                // The newline check only decides whether success is logged; it does not reject the
                // record.
                if (part != null && part.Terminator == "\n")
                {
                    Logger.Log.Write(Severity.Informational, "Succesfully parse measure data!");

                }

            }

            else
            {
                // No parse happens on this path; the default-constructed part is returned
                // unchanged.
                Logger.Log.Write(Severity.Error, "Invalid response data. The Length of response data should be {0}", part.Length);
            }

            return part;
        }

        /// <summary>
        /// Fills each of the six curves from the device, two rows per reply, padding the list to
        /// CurveRowCount rows first so the delegates can index up to index + 1.
        /// </summary>
        public override BindingList<StrengthCurve> ReadCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            // Restarts at column 1; otherwise the field keeps whatever value a previous curve call
            // left, which is 7 after a full run.
            CurveColumnNumber = 1;
            // Missing rows are appended as new StrengthCurve objects, changing the caller's list
            // itself; existing rows keep their values.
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
                // Characters 7-10 and 11-14 of the reply hold two 4-digit hex values for
                // consecutive rows; dividing by HexMultiplier restores the decimal, e.g. a value of
                // 1234 becomes 12.34.
                curves[index].Curve1 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve1 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);
            }, CurveColumnNumber++);

            #endregion line 1

            #region line 2

            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                // Uses the same reply layout as column 1 but writes into Curve2; a reply under 15
                // characters makes Substring throw.
                curves[index].Curve2 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve2 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);
            }, CurveColumnNumber++);

            #endregion line 2

            #region line 3

            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve3 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve3 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);
            }, CurveColumnNumber++);

            #endregion line 3

            #region line 4

            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve4 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve4 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);
            }, CurveColumnNumber++);

            #endregion line 4

            #region line 5

            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve5 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve5 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);
            }, CurveColumnNumber++);

            #endregion line 5

            #region line 6

            ReadCurveLine(delegate(int index, string receiveMessage)
            {
                curves[index].Curve6 = (ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier);
                curves[index + 1].Curve6 = (ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier);
            }, CurveColumnNumber++);

            #endregion line 6

            #endregion Lines
            // Every column has already been written into the caller's list by this point; the
            // ToBindingList result is what is returned.
            return curves.ToBindingList(); ;
        }

        /// <summary>
        /// Writes the six curves to the device, two rows per request, in the same column order as
        /// ReadCurve; it reports false when the device did not take a column.
        /// </summary>
        public override bool WriteCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            // Reset so writing starts at column 1, whatever earlier calls left.
            CurveColumnNumber = 1;
            // Combined with &=, which runs each WriteCurve call even after a false, so every
            // column is attempted and one failure makes the whole result false.
            bool written = true;
            #region Lines

            #region line 1

            written &= WriteCurve(delegate(int index)
            {
                // Rows index and index + 1 are scaled and their hex strings joined; for example,
                // 0.8 and 1.25 give ToHex(80) then ToHex(125).
                return ConvertDecimalToHex(curves[index].Curve1) + ConvertDecimalToHex(curves[index + 1].Curve1);
            }, CurveColumnNumber++);

            #endregion line 1

            #region line 2

            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve2) + ConvertDecimalToHex(curves[index + 1].Curve2);
            }, CurveColumnNumber++);

            #endregion line 2

            #region line 3

            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve3) + ConvertDecimalToHex(curves[index + 1].Curve3);
            }, CurveColumnNumber++);

            #endregion line 3

            #region line 4

            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve4) + ConvertDecimalToHex(curves[index + 1].Curve4);
            }, CurveColumnNumber++);

            #endregion line 4

            #region line 5

            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve5) + ConvertDecimalToHex(curves[index + 1].Curve5);
            }, CurveColumnNumber++);

            #endregion line 5

            #region line 6

            written &= WriteCurve(delegate(int index)
            {
                return ConvertDecimalToHex(curves[index].Curve6) + ConvertDecimalToHex(curves[index + 1].Curve6);
            }, CurveColumnNumber++);

            #endregion line 6

            #endregion Lines
            return written;
        }

        /// <summary>
        /// Empty curve cells are sent as zero; a value is multiplied by HexMultiplier before hex
        /// conversion, e.g. 12.34 becomes 1234.
        /// </summary>
        private string ConvertDecimalToHex(decimal? input)
        {
            // Needed because a null decimal? multiplied by HexMultiplier would stay null.
            input = input ?? 0;
            return Instrument.ToHex(input * this.HexMultiplier);

        }
    }
}
