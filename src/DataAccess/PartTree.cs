/*
 * Extends PartTreeInfo with a Measure that each new instance creates empty.
 */
namespace Gartatia.Rebounder.DataAccess
{
    using Gartatia.Rebounder.Model;

    public class PartTree : PartTreeInfo
    {
        public PartTree()
            : base()
        {
            this.Measure = new Measure();
        }

        public Measure Measure { get; set; }
    }
}
