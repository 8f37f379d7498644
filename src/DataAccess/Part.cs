/*
 * Adds no members to PartInfo beyond a parameterless constructor.
 */
namespace Gartatia.Rebounder.DataAccess
{
    using Gartatia.Rebounder.Model;

    public class Part : PartInfo
    {
        public Part()
            : base()
        {
        }
    }
}
