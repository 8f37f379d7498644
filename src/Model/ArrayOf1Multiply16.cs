/*
 * Groups sixteen single-width string slots, Value1 to Value16, each tagged MaxLength(1), and
 * exposes them in order as one list. Values is filled on first read by ToList. ToList also writes
 * its result back into Values, so calling it directly refreshes the cached list after the slots
 * change.
 */
using System.Collections.Generic;

namespace Gartatia.Rebounder.Model
{
    public class ArrayOf1Multiply16
    {
        [MaxLength(1)]
        public string Value1 { set; get; }
        [MaxLength(1)]
        public string Value2 { set; get; }
        [MaxLength(1)]
        public string Value3 { set; get; }
        [MaxLength(1)]
        public string Value4 { set; get; }
        [MaxLength(1)]
        public string Value5 { set; get; }
        [MaxLength(1)]
        public string Value6 { set; get; }
        [MaxLength(1)]
        public string Value7 { set; get; }
        [MaxLength(1)]
        public string Value8 { set; get; }
        [MaxLength(1)]
        public string Value9 { set; get; }
        [MaxLength(1)]
        public string Value10 { set; get; }
        [MaxLength(1)]
        public string Value11 { set; get; }
        [MaxLength(1)]
        public string Value12 { set; get; }
        [MaxLength(1)]
        public string Value13 { set; get; }
        [MaxLength(1)]
        public string Value14 { set; get; }
        [MaxLength(1)]
        public string Value15 { set; get; }
        [MaxLength(1)]
        public string Value16 { set; get; }
        private List<string> _Values;
        public List<string> Values
        {
            get
            {
                // Only null triggers a rebuild. An assigned list, even an empty one, is returned
                // as is, and later edits to Value1..Value16 do not show until ToList runs again.
                if (_Values == null) _Values = ToList();
                return _Values;
            }
            set { _Values = value; }
        }

        public List<string> ToList()
        {
            // Index 0 is Value1 and index 15 is Value16. Unset slots go in as null entries, so the
            // list always holds exactly 16 items.
            List<string> results = new List<string>();
            results.Add(Value1);
            results.Add(Value2);
            results.Add(Value3);
            results.Add(Value4);
            results.Add(Value5);
            results.Add(Value6);
            results.Add(Value7);
            results.Add(Value8);
            results.Add(Value9);
            results.Add(Value10);
            results.Add(Value11);
            results.Add(Value12);
            results.Add(Value13);
            results.Add(Value14);
            results.Add(Value15);
            results.Add(Value16);
            Values = results;
            return results;
        }
    }
}
