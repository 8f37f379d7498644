/*
 * Extends MeasureInfo with a list of MeasureDetail entries that the constructor starts empty.
 */
namespace Gartatia.Rebounder.DataAccess
{
    using System.Collections.Generic;
    using Gartatia.Rebounder.Model;

    public class Measure : MeasureInfo
    {
        public Measure()
            : base()
        {
            this.MeasureDetails = new List<Gartatia.Rebounder.DataAccess.MeasureDetail>();
        }

        public List<MeasureDetail> MeasureDetails { get; set; }
    }
}
