namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// The page a FolderDetailsToolbar has selected: the folder's own details or its warnings.
    /// </summary>
    public enum FolderDetailsSelectedItem
    {
        Folder,
        Warning
    }
}
