namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// Part record of the HT75D model, read with the InstrumentPartInfo20 layout.
    /// </summary>
    public class InstrumentPartInfo75D : InstrumentPartInfo20
    {
    }
}
