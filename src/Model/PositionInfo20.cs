using System.Collections.Generic;

namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// One measuring position of this layout: sixteen readings of four characters each, laid out
    /// as the sixteen area averages are.
    /// </summary>
    public class PositionInfo20 : PositionInfo
    {
        [MaxLength(16 * 4, true)]
        public AvgReboundOfAreaInfo Readings { set; get; }

        /// <summary>
        /// Reading 1 to 16 in order, nulls kept, so index i is reading i+1.
        /// </summary>
        public override List<PointInfo> ToList()
        {
            return Readings.ToList();
        }
    }
}
