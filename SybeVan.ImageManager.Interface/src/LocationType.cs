/*
 * Enumerates location kinds.
 */
namespace SybeVan.ImageManager.Interface
{
	public enum LocationType
	{
		Local,
		Network,
		Ftp,
		ShadowStream,
		Cloud,
		ShadowStream2,
		Cloud2,
		AWS,
		PellaraAWS,
		/// <summary>
		/// Fixed at 10, so 9 is unused and the next two members become 11 and 12.
		/// </summary>
		Esx = 10,
		CloudBackupFolder,
		RemoteFolder
	}
}
