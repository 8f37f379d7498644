/*
 * Adds no members to MeasureDetailInfo beyond a parameterless constructor.
 */
namespace Gartatia.Rebounder.DataAccess
{
    using Gartatia.Rebounder.Model;

    public class MeasureDetail : MeasureDetailInfo
    {
        public MeasureDetail()
            : base()
        {
        }
    }
}
