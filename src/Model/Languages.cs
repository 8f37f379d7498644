namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// UI languages; the values are the indexes of the Languages menu list.
    /// </summary>
    public enum Languages
    {
        English = 0,
        Chinese = 1,
        German = 2
    }
}
