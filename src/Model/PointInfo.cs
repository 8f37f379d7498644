/*
 * Keeps a point's raw four-character rebound text and a numeric Rebound that is recalculated
 * whenever the text is set.
 */
using System;
using Gartatia.Util.Helper;

namespace Gartatia.Rebounder.Model
{
    public class PointInfo
    {
        private string _ReboundString;
        [MaxLength(4)]
        public string ReboundString
        {
            get
            {
                return _ReboundString;
            }
            set
            {
                _ReboundString = value;
                Rebound = ToDecimal(value);
            }
        }
        public decimal? Rebound { set; get; }
        private decimal? ToDecimal(string pointString)
        {

            decimal? rebound = null;
            // The text must be exactly four characters and numeric, and is read with one implied
            // decimal. For example, "0356" gives 35.6, while "356" or null gives null. Setting
            // Rebound directly does not update ReboundString.
            if (!string.IsNullOrEmpty(pointString) && pointString.Length == 4 && StringHelper.IsNumeric(pointString))
            {
                rebound = Convert.ToDecimal(pointString) / 10;
            }
            return rebound;
        }
    }


}
