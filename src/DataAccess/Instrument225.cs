/*
 * Specialises Instrument for a model whose curve table has 256 rows per column and 13 columns per
 * curve type, with values scaled by 10. ReadPart sends a caller-given command and parses a
 * fixed-length reply, logging each step. ReadCurve and WriteCurve turn a curve type into a start
 * column, then walk 13 consecutive columns through the base ReadCurveLine and WriteCurve, one
 * column per field from Curve1 to Curve13. Each query moves two rows, so the curves list is
 * indexed by row and each row object holds one value per column.
 */
using System;
using System.ComponentModel;
using Gartatia.Rebounder.Model;
using Gartatia.Rebounder.UI;
using Gartatia.Util.Logger;
using Gartatia.Util.Helper;

namespace Gartatia.Rebounder.DataAccess
{
    public class Instrument225 : Instrument
    {
        

        public Instrument225()
            :base()
        {
            // These settings fix the curve layout; 26 is only the starting column until ReadCurve
            // or WriteCurve overwrites it from the curve type.
            this.HexMultiplier = 10;
            this.CurveColumnNumber = 26;
            this.CurveRowCount = 256;
            this.CurveColumnCount = 13;
        }

        public override InstrumentPartInfo ReadPart(string partName)
        {
            // A fresh object supplies the expected reply length and is also what gets returned
            // when the reply is rejected.
            InstrumentPartInfo225 partInfo = new InstrumentPartInfo225();

            string result = string.Empty;

            // partName is sent as the whole command string, with nothing added.
            result = _port.Query(partName);

            Logger.Log.Write(Severity.Information, "Request:{0}, Receive:{1}", partName, result);

            if (!string.IsNullOrEmpty(result) && result.Length == partInfo.Length)
            {
                Logger.Log.Write(Severity.Information, "Succesfully read measure data from instrument!");
                    

                partInfo = (InstrumentPartInfo225)BaseHelper.ParseFixedLengthStringRecursion(result, typeof(InstrumentPartInfo225));

                // This terminator check only decides whether the success message is logged; the
                // parsed object is returned either way.
                if (partInfo != null && partInfo.Terminator == "\n")
                {
                    Logger.Log.Write(Severity.Information, "Succesfully parse measure data!");
                }
            }
            else
            {
                // On a rejected reply the default object created above is returned.
                Logger.Log.Write(Severity.Failure, "Invalid response data. The Length of response data should be {0}", partInfo.Length);

            }

            return partInfo;
        }

        /// <summary>
        /// Reads the 13 columns of one curve type into Curve1 to Curve13, dividing each raw value
        /// by HexMultiplier; the items of the caller's list are updated in place.
        /// </summary>
        public override BindingList<StrengthCurve> ReadCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            // Calculate start column index
            this.CurveColumnNumber = GetCurveStartIndex(curveType);

            // A null or negative curve type gives -1, and the list comes back as passed, with no
            // padding and no port traffic.
            if (this.CurveColumnNumber < 0) return curves;

            // Fill empty items
            if (curves.Count < CurveRowCount)
            {
                // Padding to CurveRowCount entries keeps curves[index + 1] valid for the last
                // pair, where index is 254; longer lists keep their extra entries untouched.
                for (int i = curves.Count; i < CurveRowCount; i++)
                {
                    curves.Add(new StrengthCurve());
                }
            }

            // ReadCurveLine runs the lambda synchronously for each accepted reply, so the column
            // is stored before the next one is read; the post-increment passes the current column,
            // then advances CurveColumnNumber by one.
            ReadCurveLine((index, receiveMessage) =>
            {
                // A 16-character reply carries two 4-digit hex values at offsets 7 and 11, for
                // rows index and index + 1.
                curves[index].Curve1 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                // With HexMultiplier 10, a raw 007D becomes 125 and is stored as 12.5.
                curves[index + 1].Curve1 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);

            // Calls follow column order, so the Nth call reads column start + N - 1 into CurveN;
            // curve type 2 reads columns 26 to 38 and leaves CurveColumnNumber at 39.
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve2 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve2 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve3 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve3 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve4 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve4 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve5 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve5 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve6 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve6 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve7 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve7 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve8 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve8 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve9 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve9 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);

            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve10 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve10 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);

            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve11 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve11 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve12 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve12 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);
            ReadCurveLine((index, receiveMessage) =>
            {
                curves[index].Curve13 = Instrument.ToDecimal(receiveMessage.Substring(7, 4)) / HexMultiplier;
                curves[index + 1].Curve13 = Instrument.ToDecimal(receiveMessage.Substring(11, 4)) / HexMultiplier;
            }, CurveColumnNumber++);

            // The list's items already hold the new values at this point; only the returned object
            // comes from UIHelper.ToBindingList.
            return UIHelper.ToBindingList<StrengthCurve>(curves);
        }

        

     
        /// <summary>
        /// Maps a curve type to its first column: type 0 gives 0, type 2 gives 26 and type 3 gives
        /// 39, while null or negative gives -1.
        /// </summary>
        private int GetCurveStartIndex(int? curveType)
        {
            if (curveType != null && curveType >= 0)
            {
                return curveType.Value * CurveColumnCount;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Writes the 13 columns of one curve type back to the instrument. curves must hold at
        /// least CurveRowCount entries, since nothing here pads it and each delegate reads index +
        /// 1 up to 255.
        /// </summary>
        public override bool WriteCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            // Calculate start column index
            this.CurveColumnNumber = GetCurveStartIndex(curveType);

            // Types 0 and 1 start at columns 0 and 13, below 26, so they return false without
            // sending anything; null and negative types give -1 and do the same.
            if (this.CurveColumnNumber < 26) return false;
            // Each column's result is ANDed in, and a failed column does not stop the later
            // columns from being sent.
            bool written = true;


            {
                // Write Curve 1
                written &= WriteCurve((index) => {
                    // Returns eight hex digits with row index first, which the base WriteCurve
                    // places after Q03 and the row address.
                    return ConvertDecimalToHex(curves[index].Curve1) + ConvertDecimalToHex(curves[index + 1].Curve1);
                }, CurveColumnNumber++);

                // Write Curve 2
                
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve2) + ConvertDecimalToHex(curves[index + 1].Curve2);
                }, CurveColumnNumber++);

                // Write Curve 3
                
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve3) + ConvertDecimalToHex(curves[index + 1].Curve3);
                }, CurveColumnNumber++);

                // Write Curve 4
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve4) + ConvertDecimalToHex(curves[index + 1].Curve4);
                }, CurveColumnNumber++);

                // Write Curve 5
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve5) + ConvertDecimalToHex(curves[index + 1].Curve5);
                }, CurveColumnNumber++);

                // Write Curve 6
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve6) + ConvertDecimalToHex(curves[index + 1].Curve6);
                }, CurveColumnNumber++);

                // Write Curve 7
                
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve7) + ConvertDecimalToHex(curves[index + 1].Curve7);
                }, CurveColumnNumber++);

                // Write Curve 8
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve8) + ConvertDecimalToHex(curves[index + 1].Curve8);
                }, CurveColumnNumber++);

                // Write Curve 9
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve9) + ConvertDecimalToHex(curves[index + 1].Curve9);
                }, CurveColumnNumber++);

                // Write Curve 10
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve10) + ConvertDecimalToHex(curves[index + 1].Curve10);
                }, CurveColumnNumber++);

                // Write Curve 11
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve11) + ConvertDecimalToHex(curves[index + 1].Curve11);
                }, CurveColumnNumber++);

                // Write Curve 12
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve12) + ConvertDecimalToHex(curves[index + 1].Curve12);
                }, CurveColumnNumber++);

                // Write Curve 13
               
                written &= WriteCurve((index) => {
                    return ConvertDecimalToHex(curves[index].Curve13) + ConvertDecimalToHex(curves[index + 1].Curve13);
                }, CurveColumnNumber++);

                // False when a column write got no acknowledgement.
                return written;
            }
            
        }

        private string ConvertDecimalToHex(decimal? input)
        {
            // A null value is written as 0.
            input = input ?? 0;

            // 12.5 becomes 125 and is sent as 007D; 12.34 becomes 123.4, which ToHex rounds to 123
            // and sends as 007B.
            return Instrument.ToHex(input.Value * HexMultiplier);
        }

    }
}
