namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// Part record of the HT225D model, read with the InstrumentPartInfo20 layout.
    /// </summary>
    public class InstrumentPartInfo225 : InstrumentPartInfo20
    {
    }
}
