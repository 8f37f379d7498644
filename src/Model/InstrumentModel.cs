namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// Instrument models; the names match the model text the instrument reports.
    /// </summary>
    public enum InstrumentModel
    {
        HT75D,
        HT75W,
        HT225D,
        HT20D
    }
}
