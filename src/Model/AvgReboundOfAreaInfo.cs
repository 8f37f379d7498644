/*
 * Groups sixteen PointInfo slots, Point1 to Point16, each tagged MaxLength(4, true), and exposes
 * them in order as one list. Each PointInfo derives its numeric Rebound from its four-character
 * string when that string is set. Points is built lazily by ToList, which also stores its result
 * back into Points, so a direct call refreshes the cache.
 */
using System.Collections.Generic;

namespace Gartatia.Rebounder.Model
{
    public class AvgReboundOfAreaInfo
    {
        [MaxLength(4, true)]
        public PointInfo Point1 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point2 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point3 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point4 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point5 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point6 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point7 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point8 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point9 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point10 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point11 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point12 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point13 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point14 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point15 { set; get; }

        [MaxLength(4, true)]
        public PointInfo Point16 { set; get; }

        private List<PointInfo> _Points;
        public List<PointInfo> Points
        {
            get
            {
                // The list is rebuilt only when the cache is null. Reassigning a Point property
                // after the first read does not change Points until ToList is called again.
                if (_Points == null) _Points = ToList();
                return _Points;
            }
            set { _Points = value; }
        }

        public List<PointInfo> ToList()
        {
            // Index 0 is Point1 and index 15 is Point16. Unset slots stay null inside the list, so
            // callers that read Rebound must check each item for null.
            List<PointInfo> results = new List<PointInfo>();
            results.Add(Point1);
            results.Add(Point2);
            results.Add(Point3);
            results.Add(Point4);
            results.Add(Point5);
            results.Add(Point6);
            results.Add(Point7);
            results.Add(Point8);
            results.Add(Point9);
            results.Add(Point10);
            results.Add(Point11);
            results.Add(Point12);
            results.Add(Point13);
            results.Add(Point14);
            results.Add(Point15);
            results.Add(Point16);
            Points = results;
            return results;
        }
    }
}
