namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Icon sizes of ManagedFolderIcon; a member's name is pasted into the resource name it builds.
    /// </summary>
    public enum ManagedFolderIconResolution
    {
        _16x16,
        _24x24,
        _48x48
    }
}
