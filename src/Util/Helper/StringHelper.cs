namespace Gartatia.Util.Helper
{
    /// <summary>
    /// String tests shared by the parsers.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// True when the text is a number Convert.ToDecimal accepts, e.g. "0352" or "25.0"; null,
        /// empty and blank text are not.
        /// </summary>
        public static bool IsNumeric(string input)
        {
            decimal value;
            return decimal.TryParse(input, out value);
        }
    }
}
