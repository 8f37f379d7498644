using System;
using System.IO.Ports;
using System.Threading;
using Gartatia.Rebounder.Model;
using Gartatia.Util.Logger;

namespace Gartatia.Rebounder.Communication
{
    /// <summary>
    /// The one serial port shared by every instrument: port settings come from AppConfig,
    /// encoding, timeout and polling intervals from ConfigHelper.
    /// </summary>
    public class SerialPortHelper
    {
        private static SerialPortHelper _instance = null;
        private SerialPort _port = new SerialPort();

        private SerialPortHelper()
        {
        }

        /// <summary>
        /// Returns the shared instance, so all instruments talk through the same port.
        /// </summary>
        public static SerialPortHelper CreateInstance()
        {
            if (_instance == null) _instance = new SerialPortHelper();
            return _instance;
        }

        /// <summary>
        /// Opens the port with the current settings; throws when it cannot be opened.
        /// </summary>
        public void Connect()
        {
            AppConfig config = GlobalVariables.Config;
            _port.PortName = config.SerialPortName;
            _port.BaudRate = config.BaudRate;
            _port.Parity = config.Parity;
            _port.DataBits = config.DataBits;
            _port.StopBits = config.StopBits;
            _port.Encoding = ConfigHelper.DefaultEncoding;
            _port.ReadTimeout = ConfigHelper.ComConnectionTimeout;
            _port.WriteTimeout = ConfigHelper.ComConnectionTimeout;
            _port.Open();
        }

        public void Disconnect()
        {
            _port.Close();
        }

        /// <summary>
        /// Opens the port if it is closed; a failure to open is logged and gives false.
        /// </summary>
        public bool CheckPort()
        {
            try
            {
                if (!_port.IsOpen) Connect();
            }
            catch (Exception exp)
            {
                Logger.Log.Write(Severity.Error, "Cannot open serial port {0}: {1}", _port.PortName, exp.Message);
            }
            return _port.IsOpen;
        }

        /// <summary>
        /// Sends the command and returns the reply up to and including its "\n": waits
        /// FirstInterval ms, then polls every RetryInterval ms at most RetryTimes times. Returns
        /// what has arrived by then, an empty string when nothing came.
        /// </summary>
        public string Query(string command)
        {
            // A late reply to an earlier command must not be taken for this one.
            _port.DiscardInBuffer();
            _port.Write(command);
            Thread.Sleep(ConfigHelper.FirstInterval);
            string response = ReadExisting();
            for (int i = 0; i < ConfigHelper.RetryTimes && !response.Contains("\n"); i++)
            {
                Thread.Sleep(ConfigHelper.RetryInterval);
                response += ReadExisting();
            }
            return response;
        }

        /// <summary>
        /// Reads only when bytes are waiting: Mono's ReadExisting on an empty buffer waits for
        /// ReadTimeout and throws.
        /// </summary>
        private string ReadExisting()
        {
            return _port.BytesToRead > 0 ? _port.ReadExisting() : string.Empty;
        }
    }
}
