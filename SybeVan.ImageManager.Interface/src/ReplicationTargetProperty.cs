/*
 * Holds the string keys for replication-target settings. As consts, their values are compiled into
 * the assemblies that reference them, so changing one needs those assemblies rebuilt.
 */
namespace SybeVan.ImageManager.Interface
{
	public static class ReplicationTargetProperty
	{
		public const string ImagePassword = "ImagePassword";
		public const string ServiceLevel = "ServiceLevel";
		public const string UseSeedDrive = "UseSeedDrive";
		public const string SeedDriveLetter = "SeedDriveLetter";
		public const string SeedDriveInfo = "SeedDriveInfo";
		public const string WarnAboutLargeFiles = "WarnAboutLargeFiles";
		public const string CloudMachineURI = "CloudMachineURI";
		public const string CloudRetention = "CloudRetention";
	}
}
