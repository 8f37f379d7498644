/*
 * Reads program settings from the executable's appSettings section through static properties.
 * Encoding is looked up again on every read. The numeric settings are cached once they are
 * nonzero. Language and ImagePath are cached as strings, loaded through GetValue. Writing Language
 * goes through SetValue, which saves the setting to the config file on disk and refreshes the
 * section so later reads see it.
 */
using System;
using System.Configuration;
using System.Text;

namespace Gartatia.Rebounder.Model
{
    public class ConfigHelper
    {
        private static Encoding _defaultEncoding = null;
        public static Encoding DefaultEncoding
        {
            get
            {
                // This runs on every get, so a changed setting takes effect at once. An empty or
                // missing name gives a UTF8Encoding without a byte order mark. An unknown name
                // makes Encoding.GetEncoding throw.
                string encodingName = ConfigurationManager.AppSettings["DefaultEncoding"];
                if (string.IsNullOrEmpty(encodingName))
                {
                    _defaultEncoding = new UTF8Encoding();
                }
                else
                {
                    _defaultEncoding = Encoding.GetEncoding(encodingName);
                }
                return _defaultEncoding;
            }
        }
        private static int _ComConnectionTimeout = 0;
        public static int ComConnectionTimeout
        {
            get
            {
                // Zero means "not yet loaded". A missing key gives Convert.ToInt32(null) = 0, so
                // the setting is read again on each access. A non-numeric value throws a
                // FormatException.
                if (_ComConnectionTimeout == 0)
                    _ComConnectionTimeout = Convert.ToInt32(ConfigurationManager.AppSettings["ComConnectionTimeout"]);
                return _ComConnectionTimeout;
            }
        }

        private static int _FirstInterval = 0;
        public static int FirstInterval
        {
            get
            {
                if (_FirstInterval == 0)
                    _FirstInterval = Convert.ToInt32(ConfigurationManager.AppSettings["FirstInterval"]);
                return _FirstInterval;
            }
        }

        private static int _RetryInterval = 0;
        public static int RetryInterval
        {
            get
            {
                if (_RetryInterval == 0)
                    _RetryInterval = Convert.ToInt32(ConfigurationManager.AppSettings["RetryInterval"]);
                return _RetryInterval;
            }
        }

        private static int _RetryTimes = 0;
        public static int RetryTimes
        {
            get
            {
                if (_RetryTimes == 0)
                    _RetryTimes = Convert.ToInt32(ConfigurationManager.AppSettings["RetryTimes"]);
                return _RetryTimes;
            }
        }

        private static string _language = null;
        /// <summary>
        /// 默认界面语言
        /// </summary>
        public static string Language
        {
            get
            {
                // GetValue returns "" rather than null for a missing key, so even an absent
                // setting is cached after the first read.
                if (_language == null)
                {
                    _language = GetValue("Language");
                }
                return _language;
            }
            set
            {
                _language = value;
                // Assigning also writes the value to the config file, so the choice persists
                // across runs.
                SetValue("Language", _language);
            }
        }

        private static string _imagePath = null;
        /// <summary>
        /// 图片所在路径
        /// </summary>
        public static string ImagePath
        {
            get
            {
                if (_imagePath == null) _imagePath = GetValue("ImagePath");
                // An empty or missing setting falls back to the application's base directory. The
                // setter only changes the cached value and does not save it. Assigning null makes
                // the next get reload from config.
                if (string.IsNullOrEmpty(_imagePath)) _imagePath = AppDomain.CurrentDomain.BaseDirectory;
                return _imagePath;
            }
            set
            {
                _imagePath = value;
            }
        }

        /// <summary>
        /// 系统参数
        /// </summary>
        public static void SetValue(string key, string value)
        {
            // Adds the key if it is absent, otherwise overwrites it. Then it saves only the
            // modified settings and refreshes appSettings so that ConfigurationManager.AppSettings
            // returns the new value without a restart.
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (configuration.AppSettings.Settings[key] == null)
            {
                configuration.AppSettings.Settings.Add(key, value);
            }
            else
            {
                configuration.AppSettings.Settings[key].Value = value;
            }
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static string GetValue(string key)
        {
            // Opens the config file on each call, bypassing the cached AppSettings, and maps a
            // missing key to "".
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (configuration.AppSettings.Settings[key] == null)
                return "";
            else
                return configuration.AppSettings.Settings[key].Value;
        }
    }
}
