namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// Part record of the HT75W model, read with the InstrumentPartInfo20 layout.
    /// </summary>
    public class InstrumentPartInfo75W : InstrumentPartInfo20
    {
    }
}
