/*
 * Holds the string keys for location settings. Because these are const, their text is compiled
 * into every assembly that references them, so changing a value needs those assemblies rebuilt,
 * and any stored or matched key must use the string value, not the field name.
 */
namespace SybeVan.ImageManager.Interface
{
	public static class LocationProperty
	{
		public const string Security = "Security";
		public const string Mode = "Mode";
		public const string BlockSize = "BlockSize";
		/// <summary>
		/// The key text is FtpProvider, though the field is named Provider.
		/// </summary>
		public const string Provider = "FtpProvider";
		public const string Port = "Port";
		public const string CanRequestSeedDrive = "CanRequestSeedDrive";
		public const string AvailableServiceLevels = "AvailableServiceLevels";
		public const string AvailableSeedDriveSizes = "AvailableSeedDriveSizes";
		public const string AvailableCountries = "AvailableCountries";
		public const string CloudRetentionDefaults = "CloudRetentionDefaults";
		public const string CloudURL = "CloudURL";
		public const string CloudPortalURL = "CloudPortalURL";
		public const string CloudUserToken = "CloudUserToken";
		/// <summary>
		/// The AWS_ fields map to keys that begin with S3, not AWS.
		/// </summary>
		public const string AWS_BucketAccessStyle = "S3BucketAccessStyle";
		public const string AWS_Region = "S3Region";
		public const string AWS_SignatureVersion = "S3SignatureVersion";
		public const string AWS_SlashOnEmptySubresource = "S3SlashOnEmptySubresource";
		public const string AWS_DefaultStorageClass = "S3DefaultStorageClass";
		public const string AWS_ObjectLockEnabled = "S3ObjectLockEnabled";
		public const string AWS_ObjectLockMode = "S3ObjectLockMode";
		public const string AWS_RetentionPeriodInDays = "S3RetentionPeriodInDays";
		public const string AWS_RetentionPeriodInYears = "S3RetentionPeriodInYears";
		/// <summary>
		/// The text of these two keys differs from the field names, so match on the strings as
		/// written.
		/// </summary>
		public const string PellaraCloud_Client = "ArcCloudUser";
		public const string PellaraCloud_Password = "ArcCloudPassword";
	}
}
