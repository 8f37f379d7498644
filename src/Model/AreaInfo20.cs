/*
 * Single-position variant of AreaInfo: it holds one PositionInfo20 block declared 64 wide, and
 * ToList wraps it in a one-element list, null included, that also replaces the inherited
 * Positions.
 */
using System.Collections.Generic;
using Gartatia.Util.Helper;

namespace Gartatia.Rebounder.Model
{
    public class AreaInfo20 : AreaInfo
    {
        [MaxLength(16 * 4, true)]
        public PositionInfo20 Position1
        {
            get;
            set;
        }

        public override List<PositionInfo> ToList()
        {
            //注意这里对象不 是引用 ,不支持的话要改成data structure 的方式
            List<PositionInfo> list = new List<PositionInfo>();
            list.Add(Position1);
            Positions = list;
            return list;
        }
    }
}
