/*
 * Talks to an instrument over a serial-port helper using short text commands that end in a
 * newline, and holds the curve-table settings that derived classes fill in. A curve column moves
 * as a fixed sequence of queries on the shared _port. Q01 selects the column, then one Q04 (read)
 * or Q03 (write) follows per pair of rows, and a write closes with Q02. Caller-supplied delegates
 * store each reply or encode each row pair, and an event fires after every row-pair query. Static
 * helpers convert between decimals and four-digit hex and parse twelve-digit timestamps.
 */
using System;
using System.ComponentModel;
using Gartatia.Rebounder.Model;
using Gartatia.Util.Logger;
using Gartatia.Util.Helper;
using Gartatia.Rebounder.Communication;

namespace Gartatia.Rebounder.DataAccess
{
    public class Instrument
    {
        /// <summary>
        /// Created in the constructor and used directly by subclasses for their own queries.
        /// </summary>
        protected SerialPortHelper _port = null;

        /// <summary>
        /// Receives the row index and a reply already checked to be 16 characters long, and stores
        /// rows index and index + 1.
        /// </summary>
        public delegate void ReadCurveDelegate(int index, string receiveMessage);
        /// <summary>
        /// Returns the data that follows the row address in a Q03 command, covering rows index and
        /// index + 1.
        /// </summary>
        public delegate string WriteCurveDelegate(int index);
        public delegate void OnReceiveCompleteHandler();

        public Instrument()
        {
            _port = SerialPortHelper.CreateInstance();
        }


        /// <summary>
        /// Factor between in-memory decimals and the integers sent as hex; Instrument225 sets it to
        /// 10.
        /// </summary>
        public int HexMultiplier { get; set; }

        public int CurveColumnNumber { get; set; }
        public int CurveRowCount { get; set; }
        public int CurveColumnCount { get; set; }

        public event OnReceiveCompleteHandler ReadCurveComplete;
        public event OnReceiveCompleteHandler WriteCurveComplete;
        

        /// <summary>
        /// Connect serial port.
        /// </summary>
        public void Connect()
        {
            _port.Connect();
        }

        /// <summary>
        /// Disconnect serial port
        /// </summary>
        public void Disconnect()
        {
            _port.Disconnect();
        }

        /// <summary>
        /// Check instrument communication.
        /// </summary>
        public bool CheckPort()
        {
            return _port.CheckPort();
        }

        public virtual InstrumentInfo ReadInstrumentInfo()
        {
            InstrumentInfo instrumentInfo = new InstrumentInfo();

            // The reply is parsed only when its length equals the fixed-length layout; otherwise
            // the empty default object is returned.
            string response = _port.Query("R\n");

            if (!string.IsNullOrEmpty(response) && response.Length==instrumentInfo.Length)
            {
                instrumentInfo = BaseHelper.ParseFixedLengthString<InstrumentInfo>(response);

                if (instrumentInfo != null && instrumentInfo.InstrumentModel != null)
                {
                    // Every space is removed from the model name, not only the leading and
                    // trailing ones.
                    instrumentInfo.InstrumentModel = instrumentInfo.InstrumentModel.Trim().Replace(" ", "");
                }

                
            }
            else
            {

            }
            return instrumentInfo;
        }

        /// <summary>
        /// Read a certain part measurement from instrument
        /// </summary>
        public virtual InstrumentPartInfo ReadPart(string partName)
        {
            
            return null;

        }

        public virtual bool WriteMeasurements()
        {
            

            return true;
            
        }

        

        /// <summary>
        /// Read strenth curve from instrument
        /// </summary>
        public virtual BindingList<StrengthCurve> ReadCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            return null;
        }

        /// <summary>
        /// Write strenth curve into instrument
        /// </summary>
        public virtual bool WriteCurve(BindingList<StrengthCurve> curves, int? curveType)
        {
            return true;
        }

        public void ReadCurveLine(ReadCurveDelegate readRows, int columnNumber)
        {
            // For column 26 this is Q01 followed by 001A, 0000, 0000 and a newline; a reply
            // containing Q01 confirms the selection.
            string selectCommand = "Q01" + ToHex(columnNumber) + ToHex(0) + ToHex(0) + "\n";
            string readCommand;
            string response = _port.Query(selectCommand);
            if (!string.IsNullOrEmpty(response)
                && response.Contains("Q01"))
            {
                // i advances two rows at a time while the address sent is i * 2; with 256 rows i
                // ends at 254, which is sent as address 01FC.
                for (int i = 0; i < CurveRowCount - 1; i += 2)
                {

                    readCommand = "Q04" + ToHex(i * 2) + ToHex(0) + ToHex(0) + "\n";

                    response = _port.Query(readCommand);

                    if (!string.IsNullOrEmpty(response)
                        && response.Length == 16)
                    {
                        // Replies of another length are skipped and those two rows stay unchanged,
                        // but the event below still fires.
                        readRows(i, response);
                    }
                    if (ReadCurveComplete != null)
                    {
                        ReadCurveComplete();
                    }
                    
                }
            }
        }

        public bool WriteCurve(WriteCurveDelegate getRowsHex, int columnNumber)
        {

            string command = "Q01" + ToHex(columnNumber) + ToHex(0) + ToHex(0) + "\n";

            string response = _port.Query(command);

            // The column counts as written only when Q01, every row pair and Q02 are answered.
            bool written = !string.IsNullOrEmpty(response) && response.Contains("Q01");
            if (written)
            {
                for (int i = 0; i < CurveRowCount - 1; i += 2)
                {
                    var writeCurveHex = getRowsHex(i);
                    command = "Q03" + ToHex(i * 2) + writeCurveHex + "\n";

                    response = _port.Query(command);

                    written &= !string.IsNullOrEmpty(response)
                        && response.Length == 16;

                    if (WriteCurveComplete != null)
                    {
                        WriteCurveComplete();
                    }
                }

                // Sent whenever Q01 succeeded, even if some row writes failed.
                command = "Q02" + ToHex(columnNumber) + ToHex(0) + ToHex(0) + "\n";

                response = _port.Query(command);

                written &= !string.IsNullOrEmpty(response) && response.Contains("Q02");
            }

            return written;
        }

        
        public static string ToHex(decimal? input)
        {
            if (input != null)
            {
                // Convert.ToInt32 rounds to the nearest integer, with halves going to even, and X4
                // pads to at least four uppercase digits, so 125 gives 007D.
                return Convert.ToInt32(input).ToString("X4");
            }
            else
            {
                return null;
            }
            
        }

        public static decimal? ToDecimal(string input)
        {
            // Parses base 16, so 007D gives 125; non-hex characters throw.
            return Convert.ToDecimal(Convert.ToInt32(input, 16));
        }

        public static DateTime? ToDateTime(string input)
        {
            try
            {
                // Requires exactly twelve digits, year through minute; any failure, including null
                // input, returns null.
                return DateTime.ParseExact(input, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch { return null; }
        }
    }
}
