namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Icon sizes of ActivityIcon; a member's name is pasted into the resource name it builds.
    /// </summary>
    public enum ActivityIconResolution
    {
        _16x16,
        _24x24,
        _48x48
    }
}
