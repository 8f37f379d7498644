/*
 * Holds a position's list of points, built lazily by ToList. The base ToList returns null, so
 * Points is re-evaluated on every read until a subclass overrides it.
 */
using System.Collections.Generic;

namespace Gartatia.Rebounder.Model
{
    public class PositionInfo
    {
        private List<PointInfo> _Points;
        public List<PointInfo> Points
        {
            get
            {
                if (_Points == null || _Points.Count == 0) _Points = ToList();
                return _Points;
            }
            set { _Points = value; }
        }
        public virtual List<PointInfo> ToList() { return null; }

    }
}
