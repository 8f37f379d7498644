namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// Curve sets of the instrument; Unified and Pumped are fixed in the instrument and read-only,
    /// Custom (the default) is the user's own.
    /// </summary>
    public enum CurveType
    {
        Unified = 0,
        Pumped = 1,
        Custom = 2
    }
}
