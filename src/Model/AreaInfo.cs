/*
 * Holds an area's list of positions, built lazily by ToList. The base ToList returns null, so
 * unless a subclass overrides it, Positions stays null and is retried on every read.
 */
using System.Collections.Generic;

namespace Gartatia.Rebounder.Model
{
    public class AreaInfo
    {
        private List<PositionInfo> _Positions;
        public List<PositionInfo> Positions
        {
            get
            {
                if (_Positions == null || _Positions.Count == 0) _Positions = ToList();
                return _Positions;
            }
            set { _Positions = value; }
        }
        public virtual List<PositionInfo> ToList() { return null; }
    }
}
