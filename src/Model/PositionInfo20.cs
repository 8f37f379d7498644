using System.Collections.Generic;

namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// One measuring position of this layout: sixteen readings of four characters each.
    /// </summary>
    public class PositionInfo20 : PositionInfo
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

        /// <summary>
        /// Point1 to Point16 in order, nulls kept, so index i is reading i+1; also stored in
        /// Points.
        /// </summary>
        public override List<PointInfo> ToList()
        {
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
