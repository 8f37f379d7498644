namespace Gartatia.Rebounder.UI
{
    /// <summary>
    /// Names the localized strings (ResourceString.resx and its culture files); UIHelper reads
    /// them through a ResourceManager made from this type.
    /// </summary>
    public class ResourceString
    {
    }
}
