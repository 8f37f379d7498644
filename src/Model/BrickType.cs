namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// Brick types, numbered from 0 as the instrument sends them.
    /// </summary>
    public enum BrickType
    {
        M1,
        M2,
        M3,
        M4,
        M5,
        M6
    }
}
